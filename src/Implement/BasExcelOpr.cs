/*
 * Base Excel operator that adds sheet selection to the common open and save operator and tracks
 * the current sheet in m_activeSheet. Opening only records the path. Sheet lookups by index and by
 * name, and the sheet-name list, are stubs that return 0, -1 or null for a library subclass to
 * fill in.
 */
using System.Collections.Generic;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.Implement
{
    public class BasExcelOpr:BasOfficeOpr,IExcelOper
    {
        protected ISheet m_activeSheet = null;


        public override OfficeOperType GetOfficeType()
        {
            return OfficeOperType.Excel;
        }
       
        public override bool Open(string filePath)
        {
            // A null sheet name lets the two-argument override choose the workbook's own active
            // sheet.
            return Open(filePath, null);
        }

        /// <summary>
        /// 根据路径打开Excel文件的某一工作薄
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        public virtual bool Open(string filePath, string sheetName)
        {
            m_filePath = filePath;
            return true;
        }

        public virtual ISheet GetActiveSheet()
        {
            return this.m_activeSheet;
        }

        public virtual bool SetActiveSheet(ISheet sheet)
        {
            // The sheet is stored before its index is resolved, so in the base, where the index is
            // always 0, the stored object is what GetActiveSheet returns.
            this.m_activeSheet = sheet;
            int idx = this.GetSheetIndex(sheet);

            return this.SetActiveSheet(idx);
        }

        public virtual bool SetActiveSheet(int sheetIndex)
        {
            return true;
        }

        public virtual int GetSheetIndex(ISheet sheet)
        {
            return 0;
        }

        public virtual int GetSheetIndex(string sheetName)
        {
            return -1;
        }

        public virtual ISheet GetSheet(int index)
        {
            return null;
        }

        public virtual ISheet GetSheet(string sheetName)
        {
            int idx = this.GetSheetIndex(sheetName);
            if (idx < 0)
            {
                return null;
            }

            return this.GetSheet(idx);
        }

        public virtual List<string> GetAllSheetName()
        {
            return null;
        }
        
    }
}
