using System.Collections.Generic;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.DataModel
{
    /// <summary>
    /// 表格基类
    /// </summary>
    public class BasTable: ITable
    {
        /// <summary>
        /// 标题
        /// </summary>
        public virtual string Caption { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public virtual string Description { get; set; }

        public virtual OperType GetOperType()
        {
            return OperType.Unknown;
        }

        /// <summary>
        /// 获取表格标题
        /// </summary>
        /// <returns></returns>
        public string GetCaption()
        {
            return this.Caption;
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        /// <returns></returns>
        public string GetDescription()
        {
            return this.Description;
        }

        public void SetCaption(string caption)
        {
            this.Caption = caption;
        }

        public void SetDescription(string description)
        {
            this.Description = description;
        }

        /// <summary>
        /// 获取表格中的一行的一个单元格的值
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <returns></returns>
        public virtual List<string> GetRowValue(int rowIndex)
        {
            // An empty list, not null, is returned for any row index.
            return new List<string>();
        }

        /// <summary>
        /// 插入中行（格式化行）到表格（字典）
        /// </summary>
        /// <param name="cellValMap"></param>
        /// <param name="formatRowIndex"></param>
        /// <returns></returns>
        public virtual bool AppendRow(Dictionary<string, string> cellValMap, int formatRowIndex = 1)
        {
            return false;
        }

        /// <summary>
        /// 插入行
        /// </summary>
        /// <param name="cellValList"></param>
        /// <param name="formatRowIndex"></param>
        /// <returns></returns>
        public virtual bool AppendRow(List<string> cellValList, int formatRowIndex = 1)
        {
            return false;
        }

        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="rowIndex">表格中行号</param>
        /// <returns>false -失败 --</returns>
        public virtual bool RemoveRow(int rowIndex)
        {
            return false;
        }

        /// <summary>
        /// 设置单元格背景色
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellIndex"></param>
        /// <param name="fillColor"></param>
        /// <returns></returns>
        public virtual bool SetCellFillColor(int rowIndex, int cellIndex, System.Drawing.Color fillColor)
        {
            // False means this base class does not change cell colours.
            return false;
        }
    }
}
