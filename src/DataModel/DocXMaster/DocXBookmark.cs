/*
 * Wraps one DocX bookmark behind the shared bookmark base: reads and writes of the name and text
 * go straight to the Xceed bookmark, and SetImage adds a picture to the paragraph that holds it.
 */
using BELNEZA.OfficeOper.Implement.DocXMaster;
using BELNEZA.OfficeOper.Interface;
using Xceed.Words.NET;

namespace BELNEZA.OfficeOper.DataModel.DocXMaster
{
    public class DocXBookmark : BasBookmark
    {
        private DocXWordOpr m_attachOpr;
        private Bookmark m_attachMarker;
        private DocX m_attachDoc;

        /// <summary>
        /// 标签名
        /// </summary>
        public override string Name
        {
            get => m_attachMarker.Name;
            set => m_attachMarker.Name = value;
        }

        /// <summary>
        /// 文本
        /// </summary>
        public override string MarkText
        {
            get => m_attachMarker.GetText(); 
            set => m_attachMarker.SetText(value);
        }

        public override OperType GetOperType() => OperType.DOCX;
        public DocXBookmark(Bookmark attachMarker, DocX attachDoc, DocXWordOpr attachOpr)
        {
            m_attachOpr = attachOpr;
            m_attachMarker = attachMarker;
            m_attachDoc = attachDoc;
        }

        public override bool SetImage(System.Drawing.Image replaceImage, int width, int height)
        {
            // The image is re-encoded as JPEG into memory and the stream is rewound, so AddImage
            // reads the image data from its first byte.
            var memStream = new System.IO.MemoryStream();
            replaceImage.Save(memStream, System.Drawing.Imaging.ImageFormat.Jpeg); // 如果要插入 PNG 格式的图片，则要使用 ImageFormat.Png
            memStream.Seek(0, System.IO.SeekOrigin.Begin);
            // insert with size at the end
            Xceed.Words.NET.Picture picture = m_attachOpr.m_doc.AddImage(memStream, "image/jpeg").CreatePicture(height, width);
            // The picture is appended to the end of the bookmark's paragraph and the marked text
            // stays in place; the method returns true unless one of these calls throws.
            m_attachMarker.Paragraph.AppendPicture(picture);

            memStream.Close();
            return true;
        }
    }
}
