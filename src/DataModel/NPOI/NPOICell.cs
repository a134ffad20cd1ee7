/*
 * Adapts one NPOI cell, together with the NPOIRow passed with it, to the library's cell model. It
 * overrides BasCell's Value, indices and cell type so that they read and write the NPOI cell
 * directly. Every inherited typed accessor and SetValue overload reaches the private setValue and
 * getValue pair through the Value property, so all conversions happen here. Sheet access goes up
 * through the attached row.
 */
using System;
using BELNEZA.OfficeOper.Interface;
using BELNEZA.OfficeOper.DataModel;

namespace BELNEZA.OfficeOper.DataModel.NPOI
{
    public class NPOICell : BasCell
    {
        protected global::NPOI.SS.UserModel.ICell m_attachCell = null;
        protected NPOIRow m_attachRow = null;

        public global::NPOI.SS.UserModel.ICell AttachNPOICell
        {
            get { return this.m_attachCell; }
        }

        public NPOICell( global::NPOI.SS.UserModel.ICell cell, NPOIRow attachRow)
        {
            this.m_attachCell = cell;
            this.m_attachRow = attachRow;
        }

        /// <summary>
        /// Only the getter is overridden, so SetPos writes the base backing field and has no effect
        /// on the indices read here.
        /// </summary>
        public override int RowIndex 
        { 
            get 
            { 
                return m_attachCell.RowIndex; 
            } 
        }
        public override int ColumnIndex 
        { 
            get 
            { 
                return m_attachCell.ColumnIndex; 
            } 
        }
        public override object Value 
        {
            get
            {
                return this.getValue();
            }
            set
            {
                this.setValue(value);
            }
        }
        public override ExcelCellType ValueType 
        {
            get
            {
                // Enum-to-enum casts keep the underlying number, so ExcelCellType must number its
                // members the same way as NPOI's CellType.
                return (ExcelCellType)this.m_attachCell.CellType;
            }
            set
            {
                this.m_attachCell.SetCellType((global::NPOI.SS.UserModel.CellType)value);
            }
        }
        public override OperType OperType 
        {
            get
            {
                return OperType.NPOI;
            }
        }

        public override bool IsMergedCell
        {
            get
            {
                return this.m_attachCell.IsMergedCell;
            }
        }

        public override ISheet Sheet
        {
            get
            {
                // The sheet is reached through the cell's row.
                return this.GetAttachSheet();
            }
        }

        public override DateTime GetDateTime()
        {
            // NPOI turns a number into a date by the workbook's own date system.
            if (this.m_attachCell.CellType == global::NPOI.SS.UserModel.CellType.Numeric)
            {
                return this.m_attachCell.DateCellValue.Value;
            }

            return base.GetDateTime();
        }

        public override IRow GetAttachRow()
        {
            return this.m_attachRow;
        }

        public override ISheet GetAttachSheet()
        {
            // Needs a non-null attached row; with a null row the call throws
            // NullReferenceException.
            return this.GetAttachRow().GetAttachSheet();
        }

        #region 私有函数

        /// <summary>
        /// 设置单元格值(不支持公式)
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        private bool setValue(object value)
        {
            // A null value throws here from GetType.
            Type dataType = value.GetType();
            // Numeric value types become doubles, so an int 7 or a float 2.5f is written as 7.0 or
            // 2.5; DateTime and bool are excluded here because they have their own SetCellValue
            // branches below.
            if (dataType.IsValueType && dataType != typeof(DateTime) && dataType != typeof(bool))
            {
                m_attachCell.SetCellValue( Convert.ToDouble(value));
            }
            else if (dataType == typeof(string) && this.m_attachCell.CellType != global::NPOI.SS.UserModel.CellType.Formula)
            {
                m_attachCell.SetCellValue(value.ToString());
            }
            else if (dataType == typeof(DateTime))
            {
                m_attachCell.SetCellValue(Convert.ToDateTime(value));
            }
            else if (dataType == typeof(bool))
            {
                m_attachCell.SetCellValue(Convert.ToBoolean(value));
            }
            else if (dataType == typeof(string) && this.m_attachCell.CellType == global::NPOI.SS.UserModel.CellType.Formula)
            {
                // A string sent to a formula cell replaces the formula text instead of the value;
                // any other reference type matches no branch and writes nothing, and true is still
                // returned.
                m_attachCell.SetCellFormula(value.ToString());
            }
            return true;
        }

        /// <summary>
        /// 获取单元格中值(支持公式)
        /// </summary>
        /// <returns></returns>
        private object getValue()
        {
            // Formula cells return the formula text, not its calculated result; every cell type
            // not listed falls through to StringCellValue.
            switch (m_attachCell.CellType)
            {
                case global::NPOI.SS.UserModel.CellType.Boolean:
                    return this.m_attachCell.BooleanCellValue;
                case global::NPOI.SS.UserModel.CellType.Numeric:
                    return this.m_attachCell.NumericCellValue;
                case global::NPOI.SS.UserModel.CellType.Formula:
                    return this.m_attachCell.CellFormula;
                default:
                    return this.m_attachCell.StringCellValue;
            }
        }
        #endregion
    }
}
