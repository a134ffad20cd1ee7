/*
 * Base worksheet model that reaches cells through rows: GetCell(row, column) fetches the row with
 * GetRow and asks it for the column, and every typed getter and setter goes through that pair.
 * Reads fall back to NaN, an empty string, false or DateTime.MinValue when the row or the cell is
 * missing. Writes to a missing cell are dropped without creating anything, unlike the row-level
 * SetValue. GetRow, the row count and row creation are virtual stubs here for a subclass to
 * supply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.DataModel
{
    public class BasSheet : ISheet
    {
        public virtual OperType GetOperType()
        {
            return OperType.Unknown;
        }
        /// <summary>
        /// 获取sheet中的行数
        /// </summary>
        /// <returns></returns>
        public virtual int GetLastRowIndex()
        {
            // Zero here, so GetLastColumnIndex scans only row 0 unless a subclass reports more
            // rows.
            return 0;
        }
        /// <summary>
        /// 获取sheet中的最大列索引
        /// </summary>
        /// <returns></returns>
        public virtual int GetLastColumnIndex()
        {
            // Starts at 0, which is also the result for a sheet with no rows or only missing rows.
            int reVal = 0;
            int rowCount = this.GetLastRowIndex();

            // GetLastRowIndex is the index of the last row, so that row is scanned too; for example
            // GetLastRowIndex returning 3 scans rows 0 to 3.
            for (int i = 0; i <= rowCount; i++)
            {
                // Rows that come back null are skipped; for rows whose last cell indices are 2,
                // missing and 5, the result is 5.
                IRow row = this.GetRow(i);
                if (row == null)
                {
                    continue;
                }
                int curColIdx = row.GetLastCellIndex();
                if (reVal < curColIdx)
                {
                    reVal = curColIdx;
                }
            }
            return reVal;
        }

        /// <summary>
        /// Null here, which makes every lookup, getter and setter in this class take its
        /// missing-row branch.
        /// </summary>
        public virtual IRow GetRow(int index)
        {
            return null;
        }

        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual bool DelRow(int index)
        {
            // A missing row gives false before the IRow overload runs.
            IRow row = this.GetRow(index);
            if (row == null)
            {
                return false;
            }
                

            return this.DelRow(row);
        }
        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public virtual bool DelRow(IRow row)
        {
            return false;
        }

        /// <summary>
        /// 创建sheet中的行
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual IRow CreateRow(int index)
        {
            return null;
        }

        /// <summary>
        /// 插入行
        /// </summary>
        /// <param name="insertRowIndex"></param>
        /// <param name="insertRowCount"></param>
        /// <param name="formatRow">格式化格式</param>
        /// <returns></returns>
        public virtual IRow InsertRow(int insertRowIndex, int insertRowCount,  IRow formatRow)
        {
            return null;
        }

        public virtual IRow CopyRow(int srcIdx, int desIdx)
        {
            return null;
        }

        /// <summary>
        /// 根据行列索引获取一个单元格
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public virtual ICell GetCell(int rowIndex, int columnIndex)
        {
            // The row is checked first, so a missing row yields null instead of a
            // NullReferenceException on row.GetCell.
            IRow row = this.GetRow(rowIndex);
            if (row == null)
            {
                return null;
            }

            return row.GetCell(columnIndex);
        }

        /// <summary>
        /// 获取sheet中的表格数据
        /// </summary>
        /// <returns></returns>
        public virtual List<ICell> GetAllCells()
        {
            // Null, not an empty list, so callers must check the result before iterating.
            return null;
        }
        
        /// <summary>
        /// 根据行列索引获取单元格的数值
        /// </summary>
        public virtual double GetNumeric(int rowIndex, int columnIndex)
        {
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                // Follows the same NaN convention as the row getters: NaN marks a missing row or
                // cell, as distinct from a stored 0.
                return double.NaN;
            }

            return cell.GetNumeric();
        }

        public virtual string GetString(int rowIndex, int columnIndex)
        {
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                return "";
            }

            return cell.GetString();
        }

        public virtual bool GetBoolean(int rowIndex, int columnIndex)
        {
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                return false;
            }

            return cell.GetBoolean();
        }

        public virtual DateTime GetDateTime(int rowIndex, int columnIndex)
        {
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                return DateTime.MinValue;
            }

            return cell.GetDateTime();
        }

        
        /// <summary>
        /// 设置sheet中的表格数据
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="columnIndex">列索引</param>
        /// <param name="value">值</param>
        public virtual void SetValue(int rowIndex, int columnIndex, double value)
        {
            // A missing row or cell ends the call silently; to write into empty space, create the
            // row and cell first, for example through CreateRow and the row's SetValue, which does
            // create cells.
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                return;
            }

            cell.SetValue(value);
        }

        public virtual void SetValue(int rowIndex, int columnIndex, float value)
        {
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                return;
            }

            cell.SetValue(value);
        }

        public virtual void SetValue(int rowIndex, int columnIndex, int value)
        {
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                return;
            }

            cell.SetValue(value);
        }

        public virtual void SetValue(int rowIndex, int columnIndex, string value)
        {
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                return;
            }

            cell.SetValue(value);
        }

        public virtual void SetValue(int rowIndex, int columnIndex, bool value)
        {
            ICell cell = this.GetCell(rowIndex, columnIndex);
            if (cell == null)
            {
                return;
            }

            cell.SetValue(value);
        }

        /// <summary>
        /// 刷新公式
        /// </summary>
        public virtual void RefreshFormula()
        {
        }
        
    }
}
