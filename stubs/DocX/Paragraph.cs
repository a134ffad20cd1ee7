// Stand-in for the DocX library (namespace Xceed.Words.NET), which no registry serves here,
// built on the Open XML SDK; it holds only the members that BELNEZA.OfficeOper calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Xceed.Words.NET
{
    /// <summary>
    /// A paragraph of the body, a header, a footer or a table cell.
    /// </summary>
    public class Paragraph
    {
        private const long EmusPerPixel = 9525;

        private const string InlinePictureXml =
            "<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"" +
            " xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\"" +
            " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"" +
            " xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"" +
            " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" +
            "<wp:inline><wp:extent cx=\"{0}\" cy=\"{1}\"/><wp:docPr id=\"{2}\" name=\"Picture {2}\"/>" +
            "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">" +
            "<pic:pic><pic:nvPicPr><pic:cNvPr id=\"0\" name=\"Picture {2}\"/><pic:cNvPicPr/></pic:nvPicPr>" +
            "<pic:blipFill><a:blip r:embed=\"{3}\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>" +
            "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{0}\" cy=\"{1}\"/></a:xfrm>" +
            "<a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr></pic:pic>" +
            "</a:graphicData></a:graphic></wp:inline></w:drawing>";

        private readonly W.Paragraph m_paragraph;

        internal Paragraph(W.Paragraph paragraph)
        {
            m_paragraph = paragraph;
        }

        public string Text => string.Concat(m_paragraph.Descendants<W.Text>().Select(t => t.Text));

        /// <summary>
        /// The bookmarks that start in this paragraph.
        /// </summary>
        public List<Bookmark> GetBookmarks()
        {
            return m_paragraph.Descendants<W.BookmarkStart>().Select(start => new Bookmark(start)).ToList();
        }

        /// <summary>
        /// Adds the picture as an inline drawing at the paragraph's end; its image goes into the part
        /// that holds the paragraph.
        /// </summary>
        public void AppendPicture(Picture picture)
        {
            OpenXmlPartRootElement root = RootOf(m_paragraph);
            ImagePart imagePart = root.OpenXmlPart.AddNewPart<ImagePart>(picture.ContentType, null);
            using (MemoryStream data = new MemoryStream(picture.Data))
            {
                imagePart.FeedData(data);
            }

            uint id = root.Descendants<DW.DocProperties>().Select(p => p.Id.Value).DefaultIfEmpty(0u).Max() + 1;
            string xml = string.Format(InlinePictureXml, picture.Width * EmusPerPixel, picture.Height * EmusPerPixel,
                id, root.OpenXmlPart.GetIdOfPart(imagePart));
            m_paragraph.AppendChild(new W.Run(new W.Drawing(xml)));
        }

        /// <summary>
        /// Removes the text from index to the paragraph's end; the runs stay, with their format.
        /// </summary>
        public void RemoveText(int index)
        {
            int offset = 0;
            foreach (W.Text text in m_paragraph.Descendants<W.Text>())
            {
                int from = offset;
                offset += text.Text.Length;
                if (offset > index)
                {
                    text.Text = text.Text.Substring(0, Math.Max(index - from, 0));
                }
            }
        }

        /// <summary>
        /// Adds the text at the paragraph's end, in the format of its last run.
        /// </summary>
        public void InsertText(string value)
        {
            W.Run last = m_paragraph.Elements<W.Run>().LastOrDefault();
            W.Run run = new W.Run();
            if (last?.RunProperties != null)
            {
                run.RunProperties = (W.RunProperties)last.RunProperties.CloneNode(true);
            }
            run.AppendChild(new W.Text(value) { Space = SpaceProcessingModeValues.Preserve });
            m_paragraph.AppendChild(run);
        }

        /// <summary>
        /// Replaces each plain-text occurrence of search, also where it is split across runs: the value
        /// goes into the run where the occurrence starts.
        /// </summary>
        internal void ReplaceText(string search, string value)
        {
            if (string.IsNullOrEmpty(search))
            {
                return;
            }

            List<W.Text> texts = m_paragraph.Descendants<W.Text>().ToList();
            string whole = string.Concat(texts.Select(t => t.Text));
            List<int> found = new List<int>();
            for (int i = whole.IndexOf(search, StringComparison.Ordinal); i >= 0; i = whole.IndexOf(search, i + search.Length, StringComparison.Ordinal))
            {
                found.Add(i);
            }

            // From the last occurrence back, so that the offsets of the earlier ones still hold.
            found.Reverse();
            foreach (int start in found)
            {
                int end = start + search.Length;
                int offset = 0;
                foreach (W.Text text in texts)
                {
                    string old = text.Text;
                    int from = offset;
                    offset += old.Length;
                    if (offset <= start || from >= end)
                    {
                        continue;
                    }

                    text.Text = (start > from ? old.Substring(0, start - from) : "") + (start >= from ? value : "")
                        + (end < offset ? old.Substring(end - from) : "");
                    text.Space = SpaceProcessingModeValues.Preserve;
                }
            }
        }

        internal static OpenXmlPartRootElement RootOf(OpenXmlElement element)
        {
            return element.Ancestors<OpenXmlPartRootElement>().First();
        }
    }

    /// <summary>
    /// A bookmark; its text is the text of the runs between its start and its end.
    /// </summary>
    public class Bookmark
    {
        private readonly W.BookmarkStart m_start;

        internal Bookmark(W.BookmarkStart start)
        {
            m_start = start;
        }

        public string Name
        {
            get => m_start.Name;
            set => m_start.Name = value;
        }

        public Paragraph Paragraph => new Paragraph(m_start.Ancestors<W.Paragraph>().First());

        public string GetText()
        {
            return string.Concat(RunsBetween().SelectMany(r => r.Elements<W.Text>()).Select(t => t.Text));
        }

        /// <summary>
        /// Replaces the bookmark's runs by one run of text in the format of the first of them; an empty
        /// bookmark gets the text at its place.
        /// </summary>
        public void SetText(string text)
        {
            List<W.Run> runs = RunsBetween();
            W.Run run = new W.Run();
            if (runs.Count > 0 && runs[0].RunProperties != null)
            {
                run.RunProperties = (W.RunProperties)runs[0].RunProperties.CloneNode(true);
            }
            run.AppendChild(new W.Text(text) { Space = SpaceProcessingModeValues.Preserve });
            runs.ForEach(r => r.Remove());
            m_start.InsertAfterSelf(run);
        }

        private List<W.Run> RunsBetween()
        {
            List<W.Run> runs = new List<W.Run>();
            bool inside = false;
            foreach (OpenXmlElement element in Paragraph.RootOf(m_start).Descendants())
            {
                if (element == m_start)
                {
                    inside = true;
                }
                else if (inside && element is W.BookmarkEnd end && end.Id?.Value == m_start.Id?.Value)
                {
                    break;
                }
                else if (inside && element is W.Run run)
                {
                    runs.Add(run);
                }
            }
            return runs;
        }
    }
}
