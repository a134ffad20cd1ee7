using System;
using System.Collections.Generic;

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// Sheet接口
    /// </summary>
    public interface ISheet : IOfficeObject
    {
        /// <summary>
        /// 获取最后一行索引
        /// </summary>
        /// <returns>最后一行索引</returns>
        int GetLastRowIndex();
        /// <summary>
        /// 获取最后一列索引
        /// </summary>
        /// <returns>最后一列索引</returns>
        int GetLastColumnIndex();

        /// <summary>
        /// 获取指定行
        /// </summary>
        /// <returns>行</returns>
        IRow GetRow(int index);
        /// <summary>
        /// 删除指定行
        /// </summary>
        /// <param name="index">行</param>
        /// <returns>是否成功删除</returns>
        bool DelRow(int index);
        /// <summary>
        /// 删除指定行
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>是否成功删除</returns>
        bool DelRow(IRow row);
        /// <summary>
        /// 创建一个新行
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>新行</returns>
        IRow CreateRow(int index);
        /// <summary>
        /// 插入指定数量的行（向下插入）
        /// </summary>
        /// <param name="insertRowIndex">插入行的索引（从0开始）</param>
        /// <param name="insertRowCount">插入行数量</param>
        /// <returns></returns>
        IRow InsertRow(int insertRowIndex, int insertRowCount, IRow formatRow);
        /// <summary>
        /// 复制指定的行
        /// </summary>
        /// <param name="srcIdx">源索引</param>
        /// <param name="desIdx">目标索引</param>
        /// <returns>新行</returns>
        IRow CopyRow(int srcIdx, int desIdx);


        /// <summary>
        /// 获取指定的单元格
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <returns>单元格</returns>
        ICell GetCell(int rowIndex, int columnIndex);

        /// <summary>
        /// 获取所有单元格
        /// </summary>
        /// <returns>所有单元格</returns>
        List<ICell> GetAllCells();

        /// <summary>
        /// 获取指定单元格内的数值
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <returns>数值</returns>
        double GetNumeric(int rowIndex, int columnIndex);
        /// <summary>
        /// 获取指定单元格内的字符串
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <returns>字符串</returns>
        string GetString(int rowIndex, int columnIndex);
        /// <summary>
        /// 获取指定单元格内的布尔值
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <returns>布尔值</returns>
        bool GetBoolean(int rowIndex, int columnIndex);
        /// <summary>
        /// 获取指定单元格内的日期时间值
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <returns>日期时间值</returns>
        DateTime GetDateTime(int rowIndex, int columnIndex);

        /// <summary>
        /// 设置指定单元格内的数值
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <param name="value">数值</param>
        void SetValue(int rowIndex, int columnIndex, double value);
        /// <summary>
        /// 设置指定单元格内的数值
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <param name="value">数值</param>
        void SetValue(int rowIndex, int columnIndex, float value);
        /// <summary>
        /// 设置指定单元格内的数值
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <param name="value">数值</param>
        void SetValue(int rowIndex, int columnIndex, int value);
        /// <summary>
        /// 设置指定单元格内的字符串
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <param name="value">字符串</param>
        void SetValue(int rowIndex, int columnIndex, string value);
        /// <summary>
        /// 设置指定单元格内的布尔值
        /// </summary>
        /// <param name="rowIndex">行索引（从0开始）</param>
        /// <param name="columnIndex">列索引（从0开始）</param>
        /// <param name="value">布尔值</param>
        void SetValue(int rowIndex, int columnIndex, bool value);

        /// <summary>
        /// 刷新公式
        /// </summary>
        void RefreshFormula();
    }
}
