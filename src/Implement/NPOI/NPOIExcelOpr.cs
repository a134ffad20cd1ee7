/*
 * Excel operator built on NPOI. Open reads a .xls file into an HSSF workbook or a .xlsx file into
 * an XSSF workbook, chooses the starting sheet and wraps it as m_activeSheet. Sheet lookups,
 * switching and naming go straight to m_workBook and wrap NPOI sheets in NPOISheet on demand, and
 * SaveAs writes the whole workbook to a file. Apart from SaveAs, GetAllSheetName and
 * RefreshFormula, the methods expect Open to have succeeded, because they use m_workBook without a
 * null check.
 */
using System;
using System.Collections.Generic;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.Implement.NPOI
{
    public class NPOIExcelOpr : BasExcelOpr
    {
        private global::NPOI.SS.UserModel.IWorkbook m_workBook = null;

        public override OperType GetOperType()
        {
            return OperType.NPOI;
        }

        public override bool Open(string filePath, string sheetName)
        {
            base.Open(filePath, sheetName);

            try
            {
                using System.IO.FileStream fs = System.IO.File.Open(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                // Extension matching ignores case, so "Book.XLSX" selects XSSF; the ReadWrite
                // sharing above lets the file be read while another program holds it open for
                // writing. Any other extension leaves m_workBook null, so the sheet lookup below
                // throws, and the exception is rethrown as a plain Exception.
                if (System.IO.Path.GetExtension(filePath).Equals(".xls", StringComparison.OrdinalIgnoreCase))
                {
                    //2003版本
                    m_workBook = new global::NPOI.HSSF.UserModel.HSSFWorkbook(fs);
                }
                else if (System.IO.Path.GetExtension(filePath).Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    //2007版本
                    m_workBook = new global::NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                }
                fs.Close();
                


                global::NPOI.SS.UserModel.ISheet sheet = null;
                if (string.IsNullOrEmpty(sheetName))
                {
                    // With no sheet name, the sheet the workbook itself marks as active is used.
                    sheet = m_workBook.GetSheetAt(m_workBook.ActiveSheetIndex);
                }
                else
                {
                    sheet = m_workBook.GetSheet(sheetName);
                    // A named sheet is also flagged active in the workbook, so that flag is part
                    // of what the next save writes.
                    sheet.SetActive(true);
                }

                this.m_activeSheet = new DataModel.NPOI.NPOISheet(sheet);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }


            return true;
        }

        public override bool SaveAs(string filePath)
        {
            if (m_workBook == null)
            {
                return false;
            }

            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    filePath = this.m_filePath;
                }

                using System.IO.FileStream sw = new System.IO.FileStream(filePath, System.IO.FileMode.Create);

                if (sw == null)
                {
                    return false;
                }

                // FileMode.Create above replaces any existing file, so the whole workbook is
                // written from scratch.
                m_workBook.Write(sw);
                sw.Close();

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }


        }

        public override bool SetActiveSheet(int sheetIndex)
        {
            // The workbook's active flag and m_activeSheet both move to the sheet at sheetIndex.
            m_workBook.SetActiveSheet(sheetIndex);
            this.m_activeSheet = this.GetSheet(sheetIndex);
            return true;
        }

        public override int GetSheetIndex(ISheet sheet)
        {
            DataModel.NPOI.NPOISheet sh = sheet as DataModel.NPOI.NPOISheet;
            if (sh == null)
            {
                // Anything that is not an NPOISheet maps to index 0.
                return 0;
            }

            return this.m_workBook.GetSheetIndex(sh.m_attachSheet);
        }

        public override int GetSheetIndex(string sheetName)
        {
            return this.m_workBook.GetSheetIndex(sheetName);
        }

        public override ISheet GetSheet(int index)
        {
            global::NPOI.SS.UserModel.ISheet attachSheet = this.m_workBook.GetSheetAt(index);
            if (attachSheet == null)
            {
                return null;
            }

            // Each call builds a new NPOISheet wrapper around the same NPOI sheet.
            return new DataModel.NPOI.NPOISheet(attachSheet);
        }

        public override List<string> GetAllSheetName()
        {
            if (this.m_workBook == null)
            {
                return null;
            }

            List<string> nameList = new List<string>();

            // Names come back in workbook order, so position i matches GetSheet(i).
            for (int i = 0; i < this.m_workBook.NumberOfSheets; i++)
            {
                nameList.Add(this.m_workBook.GetSheetName(i));
            }
            return nameList;
        }

        /// <summary>
        /// 刷新公式
        /// </summary>
        /// <returns></returns>
        public override bool RefreshFormula()
        {
            if (this.m_workBook == null)
            {
                return false;
            }

            for (int i = 0; i < m_workBook.NumberOfSheets; i++)
            {
                global::NPOI.SS.UserModel.ISheet sheet = this.m_workBook.GetSheetAt(i);
                if (sheet == null)
                {
                    continue;
                }

                // Only sets the recalculation flag that is saved with each sheet; no formula is
                // evaluated here.
                sheet.ForceFormulaRecalculation = true;
            }

            return true;
        }
        
    }
}
