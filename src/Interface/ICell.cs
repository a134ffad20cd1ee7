using System;

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// 单元格接口
    /// </summary>
    public interface ICell : IOfficeObject
    {
        /// <summary>
        /// 获取所属行
        /// </summary>
        /// <returns>所属行</returns>
        IRow GetAttachRow();

        /// <summary>
        /// 获取所属Sheet
        /// </summary>
        /// <returns>Sheet</returns>
        ISheet GetAttachSheet();

        /// <summary>
        /// 获取行索引
        /// </summary>
        /// <returns>行索引（从0开始）</returns>
        int GetRowIndex();

        /// <summary>
        /// 获取列索引
        /// </summary>
        /// <returns>列索引（从0开始）</returns>
        int GetColumnIndex();


        /// <summary>
        /// 获取数值
        /// </summary>
        /// <returns>数值</returns>
        double GetNumeric();
        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <returns>字符串</returns>
        string GetString();
        /// <summary>
        /// 获取布尔值
        /// </summary>
        /// <returns>布尔值</returns>
        bool GetBoolean();
        /// <summary>
        /// 获取日期时间值
        /// </summary>
        /// <returns>日期时间值</returns>
        DateTime GetDateTime();


        /// <summary>
        /// 设置单元格坐标
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        void SetPos(int rowIndex, int columnIndex);
        /// <summary>
        /// 设置单元格值
        /// </summary>
        /// <param name="value">值</param>
        void SetValue(object value);
        /// <summary>
        /// 设置单元格数值
        /// </summary>
        /// <param name="value">数值</param>
        void SetValue(double value);
        /// <summary>
        /// 设置单元格数值
        /// </summary>
        /// <param name="value">数值</param>
        void SetValue(float value);
        /// <summary>
        /// 设置单元格数值
        /// </summary>
        /// <param name="value">数值</param>
        void SetValue(int value);
        /// <summary>
        /// 设置单元格字符串
        /// </summary>
        /// <param name="value">字符串</param>
        void SetValue(string value);
        /// <summary>
        /// 设置单元格布尔值
        /// </summary>
        /// <param name="value">布尔值</param>
        void SetValue(bool value);
    }
}
