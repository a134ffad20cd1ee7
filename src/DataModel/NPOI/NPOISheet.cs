using System;
using System.Collections.Generic;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.DataModel.NPOI
{
    /// <summary>
    /// Wraps an NPOI sheet; every row and cell it returns points back to this instance.
    /// </summary>
    public class NPOISheet : BasSheet
    {
        public global::NPOI.SS.UserModel.ISheet m_attachSheet;

        public NPOISheet(global::NPOI.SS.UserModel.ISheet attachSheet)
        {
            m_attachSheet = attachSheet;
        }

        public override OperType GetOperType()
        {
            return OperType.NPOI;
        }
        /// <summary>
        /// 获取最后一行索引
        /// </summary>
        /// <returns>最后一行索引</returns>
        public override int GetLastRowIndex()
        {
            return m_attachSheet.LastRowNum;
        }
        /// <summary>
        /// 获取指定行
        /// </summary>
        /// <returns>行</returns>
        public override IRow GetRow(int index)
        {
            // A row that does not exist gives null, as in CreateRow and CopyRow.
            var attachRow = m_attachSheet.GetRow(index);
            if (attachRow == null)
            {
                return null;
            }

            return new NPOIRow(attachRow, this);
        }
        /// <summary>
        /// 删除指定行
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>是否成功删除</returns>
        public override bool DelRow(IRow row)
        {
            NPOIRow npoiRow = row as NPOIRow;
            if (npoiRow == null)
            {
                return false;
            }

            m_attachSheet.RemoveRow(npoiRow.AttachNPOIRow);
            return true;
        }
        /// <summary>
        /// 创建一个新行
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>新行</returns>
        public override IRow CreateRow(int index)
        {
            var attachRow = m_attachSheet.CreateRow(index);
            if (attachRow == null)
            {
                return null;
            }

            return new NPOIRow(attachRow, this);
        }
        /// <summary>
        /// 插入指定数量的行（向下插入）
        /// </summary>
        /// <param name="insertRowIndex">插入行的索引（从0开始）</param>
        /// <param name="insertRowCount">插入行数量</param>
        /// <returns></returns>
        public override IRow InsertRow(int insertRowIndex, int insertRowCount, IRow formatRow)
        {
            int lastCellIndex = formatRow.GetLastCellIndex();
            // Exclusive end of the new rows; inserting 3 rows at index 5 fills indexes 5, 6 and 7,
            // and lastInsertIndex is 8.
            int lastInsertIndex = insertRowIndex + insertRowCount;
            // 将此行后面的所有行向下移insertRowCount行
            try
            {
                // Rows are moved down first so the gap exists before new rows are created; an
                // exception from the shift is thrown on, so no row is created over a row that stayed.
                // Past the last row nothing is shifted, and its exception is swallowed.
                m_attachSheet.ShiftRows(insertRowIndex, m_attachSheet.LastRowNum, insertRowCount, true, false);
            }
            catch (Exception)
            {
                if (insertRowIndex <= m_attachSheet.LastRowNum)
                {
                    throw;
                }
            }

            // Each new row takes the height and per-cell style of formatRow; columns with no cell
            // in formatRow stay empty.
            for (int rowIndex = insertRowIndex; rowIndex < lastInsertIndex; rowIndex++)
            {
                IRow newRow = CreateRow(rowIndex);
                newRow.SetHeight(formatRow.GetHeight());

                for (int columnIndex = formatRow.GetFstCellIndex(); columnIndex < lastCellIndex; columnIndex++)
                {
                    ICell cell = formatRow.GetCell(columnIndex);
                    if (cell != null)
                    {
                        newRow.CreateCell(columnIndex, cell);
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// 复制指定的行
        /// </summary>
        /// <param name="srcIdx">源索引</param>
        /// <param name="desIdx">目标索引</param>
        /// <returns>新行</returns>
        public override IRow CopyRow(int srcIdx, int desIdx)
        {
            var newRow = m_attachSheet.CopyRow(srcIdx, desIdx);
            if (newRow == null)
            {
                return null;
            }

            return new NPOIRow(newRow, this);
        }
        /// <summary>
        /// 获取所有单元格
        /// </summary>
        /// <returns>所有单元格</returns>
        public override List<ICell> GetAllCells()
        {
            List<ICell> cellList = new List<ICell>();
            for (int rowIndex = 0; rowIndex <= m_attachSheet.LastRowNum; rowIndex++)
            {
                var npoiRow = m_attachSheet.GetRow(rowIndex);
                if (npoiRow == null)
                {
                    continue;
                }

                var tempRow = new NPOIRow(npoiRow, this);
                // Uses "<=" on LastCellNum, which is one past the last cell, so the extra index
                // just yields null and is skipped.
                for (int columnIndex = 0; columnIndex <= npoiRow.LastCellNum; columnIndex++)
                {
                    var npoiCell = npoiRow.GetCell(columnIndex);
                    if (npoiCell == null)
                    {
                        continue;
                    }

                    cellList.Add(new NPOICell(npoiCell, tempRow));
                }
            }

            return cellList;
        }
        // 强制重新计算所有公式。
        public override void RefreshFormula()
        {
            if (m_attachSheet == null)
            {
                return;
            }

            // Only sets a flag; the formulas are recalculated when the workbook is opened, not
            // here.
            m_attachSheet.ForceFormulaRecalculation = true;
        }
    }
}
