/*
 * Base spreadsheet row that builds its typed reads and writes on two virtual primitives, GetCell
 * and CreateCell. Each Get* by column looks up the cell and returns a fixed default when it is
 * missing (NaN, an empty string, false or DateTime.MinValue); otherwise it defers to the cell's
 * own conversion. Each SetValue looks up the cell, creates it when it is missing with a cell type
 * chosen from the value's C# type, and then writes through the cell. In this base GetCell and
 * CreateCell return null, so a subclass must supply both for the row to hold data.
 */
using System;
using System.Text;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.DataModel
{
    public class BasRow : IRow
    {
        public virtual OperType GetOperType()
        {
            return OperType.Unknown;
        }

        /// <summary>
        /// Returns null for every index here, which sends every Get* below to its default.
        /// </summary>
        public virtual ICell GetCell(int index)
        {
            return null;
        }
        /// <summary>
        /// 获取行所在的工作薄
        /// </summary>
        /// <returns></returns>
        public virtual ISheet GetAttachSheet()
        {
            return null;
        }
        /// <summary>
        /// 获取行中有值的第一个单元格索引
        /// </summary>
        public virtual int GetFstCellIndex()
        {
            return 0;
        }
        /// <summary>
        /// 获取行中有值的最后一个单元格的索引
        /// </summary>
        /// <returns></returns>
        public virtual int GetLastCellIndex()
        {
            return 0;
        }

        /// <summary>
        /// 根据列索引获取单元格的数值
        /// </summary>
        /// <param name="columnIndex">列号</param>
        /// <returns></returns>
        public virtual double GetNumeric(int columnIndex)
        {
            // A missing cell reads as NaN rather than 0, so callers can tell an absent cell from a
            // stored zero; test for it with double.IsNaN, because NaN never equals itself.
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                return double.NaN;
            }

            return cell.GetNumeric();
        }

        public virtual string GetString(int columnIndex)
        {
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                // A missing cell reads as an empty string, never null.
                return "";
            }

            return cell.GetString();
        }

        public virtual bool GetBoolean(int columnIndex)
        {
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                return false;
            }

            return cell.GetBoolean();
        }

        public virtual DateTime GetDateTime(int columnIndex)
        {
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                return DateTime.MinValue;
            }

            return cell.GetDateTime();
        }
        
        /// <summary>
        /// 获取行的高度
        /// </summary>
        /// <returns></returns>
        public virtual int GetHeight()
        {
            // Zero is the base answer, and SetHeight below ignores its argument, so a height that
            // was set is not read back here.
            return 0;
        }

        /// <summary>
        /// 根据列索引设置一个单元格的值
        /// </summary>
        /// <param name="columnIndex">列索引</param>
        /// <param name="value">值</param>
        public virtual void SetValue(int columnIndex, object value)
        {
            // Uses the untyped CreateCell, because an object gives no cell type to choose.
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                cell = this.CreateCell(columnIndex);
            }

            cell.SetValue(value);
        }

        public virtual void SetValue(int columnIndex, double value)
        {
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                // Double, float and int all get the Numeric cell type, because all three are
                // stored as numbers.
                cell = this.CreateCell(columnIndex, ExcelCellType.Numeric);
            }
            cell.SetValue(value);
        }

        public virtual void SetValue(int columnIndex, float value)
        {
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                cell = this.CreateCell(columnIndex, ExcelCellType.Numeric);
            }
            cell.SetValue(value);
        }

        public virtual void SetValue(int columnIndex, int value)
        {
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                cell = this.CreateCell(columnIndex, ExcelCellType.Numeric);
            }
            cell.SetValue(value);
        }

        public virtual void SetValue(int columnIndex, string value)
        {
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                cell = this.CreateCell(columnIndex, ExcelCellType.String);
            }
            cell.SetValue(value);
        }

        public virtual void SetValue(int columnIndex, bool value)
        {
            ICell cell = this.GetCell(columnIndex);
            if (cell == null)
            {
                cell = this.CreateCell(columnIndex, ExcelCellType.Boolean);
            }
            cell.SetValue(value);
        }

        /// <summary>
        /// 设置行的高度
        /// </summary>
        public virtual void SetHeight(int height)
        {
        }

        /// <summary>
        /// 根据列索引，删除单元格
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual bool DelCell(int index)
        {
            // A missing cell returns false without calling the ICell overload; an existing cell is
            // passed to DelCell(ICell), which returns false in this base.
            ICell cell = this.GetCell(index);
            if (cell == null)
            {
                return false;
            }

            return DelCell(cell);
        }
        
        public virtual bool DelCell(ICell cell)
        {
            return false;
        }

        /// <summary>
        /// 在指定位置创建一个新的单元格
        /// </summary>
        /// <returns></returns>
        public virtual ICell CreateCell(int index)
        {
            // Returns null here, but the SetValue methods call cell.SetValue on the result, so an
            // override must return a cell.
            return null;
        }

        /// <summary>
        /// 创建单元格（类型）
        /// </summary>
        /// <param name="index"></param>
        /// <param name="cellType"></param>
        /// <returns></returns>
        public virtual ICell CreateCell(int index, ExcelCellType cellType)
        {
            return null;
        }

        /// <summary>
        /// 按格式单元格创建单元格
        /// </summary>
        /// <param name="index"></param>
        /// <param name="formatCell"></param>
        /// <returns></returns>
        public virtual ICell CreateCell(int index, ICell  formatCell)
        {
            return null;
        }

        
    }
    
}
