using System;

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// A spreadsheet row; column indexes are zero-based and GetLastCellIndex, in the NPOI
    /// implementation, returns one past the last cell.
    /// </summary>
    public interface IRow : IOfficeObject
    {
        /// <summary>
        /// 获取所属Sheet
        /// </summary>
        /// <returns>Sheet</returns>
        ISheet GetAttachSheet();

        /// <summary>
        /// 获取单元格
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <returns>单元格</returns>
        ICell GetCell(int index);

        /// <summary>
        /// 获取第一个单元格索引
        /// </summary>
        /// <returns>第一个单元格索引</returns>
        int GetFstCellIndex();

        /// <summary>
        /// 获取最后一个单元格索引
        /// </summary>
        /// <returns>最后一个单元格索引</returns>
        int GetLastCellIndex();

        /// <summary>
        /// 获取指定索引单元格内的数值
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <returns>单元格数值</returns>
        double GetNumeric(int columnIndex);
        /// <summary>
        /// 获取指定索引单元格内的字符串
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <returns>单元格字符串</returns>
        string GetString(int columnIndex);
        /// <summary>
        /// 获取指定索引单元格内的布尔值
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <returns>单元格布尔值</returns>
        bool GetBoolean(int columnIndex);
        /// <summary>
        /// 获取指定索引单元格内的日期
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <returns>单元格日期</returns>
        DateTime GetDateTime(int columnIndex);
        /// <summary>
        /// 获取行高
        /// </summary>
        /// <returns>行高</returns>
        int GetHeight();

        /// <summary>
        /// 设置指定索引单元格内的数值
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <param name="value">单元格数值</param>
        void SetValue(int columnIndex, object value);
        /// <summary>
        /// 设置指定索引单元格内的数值
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <param name="value">单元格数值</param>
        void SetValue(int columnIndex, double value);
        /// <summary>
        /// 设置指定索引单元格内的数值
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <param name="value">单元格数值</param>
        void SetValue(int columnIndex, float value);
        /// <summary>
        /// 设置指定索引单元格内的数值
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <param name="value">单元格数值</param>
        void SetValue(int columnIndex, int value);
        /// <summary>
        /// 设置指定索引单元格内的字符串
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <param name="value">单元格字符串</param>
        void SetValue(int columnIndex, string value);
        /// <summary>
        /// 设置指定索引单元格内的布尔值
        /// </summary>
        /// <param name="columnIndex">单列格索引</param>
        /// <param name="value">单元格布尔值</param>
        void SetValue(int columnIndex, bool value);
        /// <summary>
        /// 设置行高
        /// </summary>
        /// <param name="height">行高</param>
        void SetHeight(int height);

        /// <summary>
        /// 删除指定单元格
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <returns>是否成功删除</returns>
        bool DelCell(int index);
        /// <summary>
        /// 删除指定单元格
        /// </summary>
        /// <param name="cell">单元格</param>
        /// <returns>是否成功删除</returns>
        bool DelCell(ICell cell);

        /// <summary>
        /// 创建一个新单元格
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <returns>新单元格</returns>
        ICell CreateCell(int index);
        /// <summary>
        /// 创建一个新单元格
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <param name="cellType">单元格类型</param>
        /// <returns>新单元格</returns>
        ICell CreateCell(int index, ExcelCellType cellType);
        /// <summary>
        /// 创建一个新单元格，并参考另一个单元格的样式
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <param name="formatCell">参考单元格</param>
        /// <returns>新单元格</returns>
        ICell CreateCell(int index, ICell formatCell);
    }
}
