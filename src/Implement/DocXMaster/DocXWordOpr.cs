/*
 * Word operator built on the DocX library. Open loads the file into m_doc, and the list methods
 * wrap each bookmark, table and chart of that document in model objects that also hold m_doc and
 * this operator. Every list method returns an empty list, not null, when no document is loaded.
 * SaveAs writes m_doc back to a given path or to the one stored at Open. Load and save failures
 * surface as a plain Exception that carries only the original message.
 */
using System;
using System.Collections.Generic;
using BELNEZA.OfficeOper.Interface;
using Xceed.Words.NET;

using Xceed.Words.NET.Src.Charts;

namespace BELNEZA.OfficeOper.Implement.DocXMaster
{
    public class DocXWordOpr : BasWordOpr
    {
        /// <summary>
        /// 文档文件对象
        /// </summary>
        public DocX m_doc = null;
        
        public override OperType GetOperType()
        {
            return OperType.DOCX;
        }
        
        public override bool Open(string filePath)
        {
            // Records the path first, so the path is kept even when loading fails.
            base.Open(filePath);

            try
            {
                // DocX.Load reads the file at filePath into memory, and changes stay there until
                // SaveAs writes them out.
                m_doc = DocX.Load(filePath);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return true;
        }

        public override bool SaveAs(string filePath)
        {
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // Null or empty means overwrite the file that was opened, which is how Save
                // reaches here.
                if (string.IsNullOrEmpty(filePath))
                {
                    filePath = this.m_filePath;
                }
                m_doc.SaveAs(filePath);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public override List<IBookmark> GetAllBookmarks()
        {
            List<IBookmark> reVal = new List<IBookmark>();
            if (m_doc == null)
            {
                return reVal;
            }
            
            //页眉中的书签
            if (m_doc.Headers != null && m_doc.Headers.Odd != null)
            {
                foreach (Paragraph par in m_doc.Headers.Odd.Paragraphs)
                {
                    foreach (Bookmark headerBookMark in par.GetBookmarks())
                    {
                        reVal.Add(new DataModel.DocXMaster.DocXBookmark( headerBookMark, m_doc,this));
                    }
                }
            }

            //文档中的书签
            foreach (Bookmark bookMark in m_doc.Bookmarks)
            {
                reVal.Add(new DataModel.DocXMaster.DocXBookmark( bookMark, m_doc,this));
            }
            
            //页脚中的书签
            if (m_doc.Footers != null && m_doc.Footers.Odd != null)
            {
                foreach (Paragraph par in m_doc.Footers.Odd.Paragraphs)
                {
                    foreach (Bookmark footerBookMark in par.GetBookmarks())
                    {
                        reVal.Add(new DataModel.DocXMaster.DocXBookmark( footerBookMark, m_doc, this)); 
                    }
                }
            }

            return reVal;
        }



        /// <summary>
        /// 获取Word中的所有表格
        /// </summary>
        /// <returns></returns>
        public override List<ITable> GetAllTables()
        {
            List<ITable> reVal = new List<ITable>();
            if (this.m_doc == null)
            {
                return reVal;
            }

            foreach (Xceed.Words.NET.Table tbl in m_doc.Tables)
            {
                // A new DocXTable wrapper is created on every call, so two calls return different
                // objects for the same table.
                reVal.Add(new DataModel.DocXMaster.DocXTable(tbl, m_doc, this));
            }

            return reVal;
        }

        public override List<IChartData> GetAllChartData()
        {
            List<IChartData> reVal = new List<IChartData>();
            if (m_doc == null)
            {
                return reVal;
            }

            // A document without charts yields an empty list.
            if (m_doc.Charts == null)
            {
                return reVal;
            }

            foreach (BasChartData chartData in m_doc.Charts)
            {
                reVal.Add(new DataModel.DocXMaster.DocXChartData(chartData, m_doc, this));
            }

            return reVal;
        }
    }
}
