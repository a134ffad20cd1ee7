/*
 * Word operator built on NPOI that reads a .docx file into an XWPFDocument held in m_doc; it adds
 * no bookmark, table or chart access of its own.
 */
using System;

using BELNEZA.OfficeOper.Interface;
using NPOI.XWPF.UserModel;
using NPOI.SS.UserModel;

namespace BELNEZA.OfficeOper.Implement.NPOI
{
    public class NPOIWordOpr : BasWordOpr
    {
        XWPFDocument m_doc = null;

        public override OperType GetOperType()
        {
            return OperType.NPOI;
        }


        public override bool Open(string filePath)
        {
            base.Open(filePath);

            try
            {
                using System.IO.FileStream fs = System.IO.File.Open(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

                m_doc = new XWPFDocument(fs);

                fs.Close();
            }
            catch (Exception ex)
            {
                // Callers see a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }

            return false;
        }
        
    }
}
