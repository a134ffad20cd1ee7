// Stand-in for the DocX library (namespace Xceed.Words.NET), which no registry serves here,
// built on the Open XML SDK; it holds only the members that BELNEZA.OfficeOper calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xceed.Words.NET.Src.Charts;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Xceed.Words.NET
{
    /// <summary>
    /// A Word document read whole into memory and open for editing, so nothing stays open on the file.
    /// </summary>
    public class DocX
    {
        private readonly WordprocessingDocument m_package;
        private readonly MainDocumentPart m_mainPart;

        private DocX(WordprocessingDocument package)
        {
            m_package = package;
            m_mainPart = package.MainDocumentPart;
        }

        private W.Body Body => m_mainPart.Document.Body;

        public static DocX Load(string path)
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(File.ReadAllBytes(path));
            return new DocX(WordprocessingDocument.Open(stream, true));
        }

        /// <summary>
        /// Writes the document with every change to path, which may be the file it came from; the clone
        /// carries the changes held in memory.
        /// </summary>
        public void SaveAs(string path)
        {
            using (MemoryStream copy = new MemoryStream())
            {
                m_package.Clone(copy).Dispose();
                File.WriteAllBytes(path, copy.ToArray());
            }
        }

        /// <summary>
        /// Keeps a copy of the image's bytes; the picture goes into the part of the paragraph it is appended to.
        /// </summary>
        public Image AddImage(Stream stream, string contentType)
        {
            MemoryStream data = new MemoryStream();
            stream.CopyTo(data);
            return new Image(data.ToArray(), contentType);
        }

        public Headers Headers => new Headers { Odd = DefaultPart<W.HeaderReference>() is OpenXmlPart part ? new Header(part) : null };

        public Footers Footers => new Footers { Odd = DefaultPart<W.FooterReference>() is OpenXmlPart part ? new Footer(part) : null };

        /// <summary>
        /// The bookmarks of the body, in document order.
        /// </summary>
        public List<Bookmark> Bookmarks => Body.Descendants<W.BookmarkStart>().Select(start => new Bookmark(start)).ToList();

        public List<Table> Tables => Body.Descendants<W.Table>().Select(table => new Table(table)).ToList();

        /// <summary>
        /// One entry for each chart drawn in the body, in document order.
        /// </summary>
        public List<BasChartData> Charts => Body.Descendants<W.Drawing>()
            .Select(drawing => (drawing, chart: drawing.Descendants<C.ChartReference>().FirstOrDefault()))
            .Where(found => found.chart != null)
            .Select(found => new BasChartData((ChartPart)m_mainPart.GetPartById(found.chart.Id),
                found.drawing.Descendants<DW.DocProperties>().First()))
            .ToList();

        /// <summary>
        /// The default header or footer part of the document's last section, or null.
        /// </summary>
        private OpenXmlPart DefaultPart<TReference>() where TReference : W.HeaderFooterReferenceType
        {
            TReference reference = Body.Elements<W.SectionProperties>().LastOrDefault()?.Elements<TReference>()
                .FirstOrDefault(r => r.Type == null || r.Type.Value == W.HeaderFooterValues.Default);
            return reference == null ? null : m_mainPart.GetPartById(reference.Id);
        }
    }

    public class Headers
    {
        public Header Odd { get; internal set; }
    }

    public class Footers
    {
        public Footer Odd { get; internal set; }
    }

    /// <summary>
    /// A header part; Footer is the same for a footer part.
    /// </summary>
    public class Header
    {
        private readonly OpenXmlPart m_part;

        internal Header(OpenXmlPart part)
        {
            m_part = part;
        }

        public List<Paragraph> Paragraphs => m_part.RootElement.Descendants<W.Paragraph>().Select(p => new Paragraph(p)).ToList();
    }

    public class Footer : Header
    {
        internal Footer(OpenXmlPart part) : base(part)
        {
        }
    }

    /// <summary>
    /// An image's bytes, kept until a picture of it is appended to a paragraph.
    /// </summary>
    public class Image
    {
        private readonly byte[] m_data;
        private readonly string m_contentType;

        internal Image(byte[] data, string contentType)
        {
            m_data = data;
            m_contentType = contentType;
        }

        /// <summary>
        /// A picture of this image, height and width in pixels.
        /// </summary>
        public Picture CreatePicture(int height, int width)
        {
            return new Picture(m_data, m_contentType, height, width);
        }
    }

    public class Picture
    {
        internal byte[] Data { get; }
        internal string ContentType { get; }
        internal int Height { get; }
        internal int Width { get; }

        internal Picture(byte[] data, string contentType, int height, int width)
        {
            Data = data;
            ContentType = contentType;
            Height = height;
            Width = width;
        }
    }
}
