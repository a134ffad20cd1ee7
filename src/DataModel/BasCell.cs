/*
 * Base spreadsheet cell that keeps a row index, a column index and one untyped Value, and exposes
 * that Value as bool, DateTime, double and string. The typed properties store nothing of their
 * own: their getters call the Get* conversions, which read Value, and their setters call the
 * SetValue overloads, which assign Value. Value and these methods are virtual, so a subclass that
 * redirects Value, as NPOICell does to an NPOI cell, changes every typed read and write at once.
 * Row and sheet lookups return null here.
 */
using System;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.DataModel
{
    public class BasCell : ICell
    {
        public virtual int RowIndex {get;set;}
        public virtual int ColumnIndex {get;set;}
        public virtual object Value {get;set;}
        /// <summary>
        /// Reads false unless Value holds a bool; a write stores the bool through SetValue(bool).
        /// </summary>
        public virtual bool BooleanValue 
        { 
            get 
            {
                return GetBoolean();
            }
            set 
            { 
                SetValue(value); 
            } 
        }
        public virtual DateTime DateTimeValue
        {
            get
            {
                return GetDateTime();
            }
            set
            {
                SetValue(value);
            }
        }
        public virtual double NumericValue
        {
            get
            {
                return GetNumeric();
            }
            set
            {
                SetValue(value);
            }
        }
        public virtual string StringValue 
        {
            get
            {
                return GetString();
            }
            set
            {
                SetValue(value);
            }
        }

        public virtual ExcelCellType ValueType {get;set;}
        public virtual OperType OperType 
        {
            get 
            {
                return OperType.Unknown;
            }
        }
        /// <summary>
        /// Get-only with no body, so it stays false unless a subclass overrides it.
        /// </summary>
        public virtual bool IsMergedCell {get;}
        /// <summary>
        /// Stays null unless a subclass overrides it.
        /// </summary>
        public virtual ISheet Sheet {get;}
        
        /// <summary>
        /// Leaves Value null, and the Get* conversions call Value.GetType(), so Value must be set
        /// before any typed read or a NullReferenceException follows.
        /// </summary>
        public BasCell()
        { }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="rowIndex">行号</param>
        /// <param name="columnIndex">列号</param>
        /// <param name="value">值</param>
        public BasCell(int rowIndex, int columnIndex, double value)
        {
            // SetPos and SetValue are virtual, so in a subclass these calls run the overrides
            // before the subclass constructor body has run.
            this.SetPos(rowIndex, columnIndex);
            this.SetValue(value);
        }
        //构造
        public BasCell(int rowIndex, int columnIndex, float value)
        {
            this.SetPos(rowIndex, columnIndex);
            this.SetValue(value);
        }
        //构造
        public BasCell(int rowIndex, int columnIndex, int value)
        {
            this.SetPos(rowIndex, columnIndex);
            this.SetValue(value);
        }
        //构造
        public BasCell(int rowIndex, int columnIndex, string value)
        {
            this.SetPos(rowIndex, columnIndex);
            this.SetValue(value);
        }
        
        public virtual OperType GetOperType()
        {
            return this.OperType;
        }
        /// <summary>
        /// 获取单元格所属行
        /// </summary>
        /// <returns></returns>
        public virtual IRow GetAttachRow()
        {
            return null;
        }
        /// <summary>
        /// 获取工作薄Sheet
        /// </summary>
        /// <returns></returns>
        public virtual ISheet GetAttachSheet()
        {
            return null;
        }
        /// <summary>
        /// 获取单元格行索引
        /// </summary>
        /// <returns></returns>
        public virtual int GetRowIndex()
        {
            return this.RowIndex;
        }
        /// <summary>
        /// 获取单元格列索引
        /// </summary>
        /// <returns></returns>
        public virtual int GetColumnIndex()
        {
            return this.ColumnIndex;
        }
        /// <summary>
        /// 获取数值, 还有待处理-Excel中所有数字都是double类型的
        /// </summary>
        /// <returns></returns>
        public virtual double GetNumeric()
        {
            // Only value types are converted: a reference type such as the string "12" gives 0,
            // not 12, while an int 5 gives 5.0 and a bool true gives 1.0.
            if (this.Value.GetType().IsValueType == false)
            {
                return 0;
            }

            return Convert.ToDouble(this.Value);
        }
        /// <summary>
        /// 获取单元格字符串
        /// </summary>
        /// <returns></returns>
        public virtual string GetString()
        {
            // Needs a non-null Value; a double 3.5 gives its culture-formatted text, such as
            // "3.5".
            return this.Value.ToString();
        }
        /// <summary>
        /// 获取单元格bool值
        /// </summary>
        /// <returns></returns>
        public virtual bool GetBoolean()
        {
            // Accepts the exact bool type only, so an int 1 or the string "true" both give false.
            if (this.Value.GetType() != typeof(bool))
            {
                return false;
            }
            return Convert.ToBoolean(this.Value);
        }
        /// <summary>
        /// 获取单元格日期值
        /// </summary>
        /// <returns></returns>
        public virtual DateTime GetDateTime()
        {
            // A numeric Value passes this check, but Convert.ToDateTime on a double throws
            // InvalidCastException; NPOICell reads its numeric cells as dates through NPOI.
            if (this.Value.GetType().IsValueType == false)
            {
                return DateTime.MinValue;
            }
            return Convert.ToDateTime(this.Value);
        }
        /// <summary>
        /// 设置单元格位置
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="columnIndex">列索引</param>
        public virtual void SetPos(int rowIndex, int columnIndex)
        {
            // Writes both indices without range checks, so negative values are kept as given.
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }
        /// <summary>
        /// 设置单元格数据
        /// </summary>
        /// <param name="value"></param>
        public virtual void SetValue(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// In this base each overload stores the value boxed in its own type, so a float stays a
        /// float in Value and GetNumeric widens it later.
        /// </summary>
        public virtual void SetValue(double value)
        {
            this.Value = value;
        }

        public virtual void SetValue(float value)
        {
            this.Value = value;
        }

        public virtual void SetValue(int value)
        {
            this.Value = value;
        }

        public virtual void SetValue(string value)
        {
            this.Value = value;
        }

        public virtual void SetValue(bool value)
        {
            this.Value = value;
        }

        public virtual void SetValue(DateTime value)
        {
            this.Value = value;
        }
    }
}
