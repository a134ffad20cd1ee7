using System.Collections.Generic;
using System.Drawing;

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// 表格接口
    /// </summary>
    public interface ITable : IOfficeObject
    {
        /// <summary>
        /// 获取表格标题
        /// </summary>
        /// <returns>表格标题</returns>
        string GetCaption();

        /// <summary>
        /// 设置表格标题
        /// </summary>
        /// <param name="caption">表格标题</param>
        void SetCaption(string caption);

        /// <summary>
        /// 获取表格描述
        /// </summary>
        /// <returns>表格描述</returns>
        string GetDescription();

        /// <summary>
        /// 设置表格描述
        /// </summary>
        /// <param name="description">表格描述</param>
        void SetDescription(string description);

        /// <summary>
        /// 获取指定行的内容
        /// </summary>
        /// <param name="rowIndex">行下标</param>
        /// <returns>指定行的内容</returns>
        List<string> GetRowValue(int rowIndex);
        /// <summary>
        /// 插入行
        /// </summary>
        /// <param name="cellValMap">单元格替换集合，Key：替换文本，Value：替换的值</param>
        /// <param name="formatRowIndex">参考格式行，默认1</param>
        /// <returns></returns>
        bool AppendRow(Dictionary<string, string> cellValMap, int formatRowIndex = 1);
        /// <summary>
        /// 插入行
        /// </summary>
        /// <param name="cellValList">单元格值集合</param>
        /// <param name="formatRowIndex">参考格式行，默认1</param>
        /// <returns></returns>
        bool AppendRow(List<string> cellValList, int formatRowIndex = 1);
        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="rowIndex">行下标</param>
        /// <returns></returns>
        bool RemoveRow(int rowIndex);
        /// <summary>
        /// 设置单元格颜色
        /// </summary>
        /// <param name="rowIndex">行下标</param>
        /// <param name="cellIndex">列下标</param>
        /// <param name="fillColor">填充颜色</param>
        /// <returns>是否正确设置颜色</returns>
        bool SetCellFillColor(int rowIndex, int cellIndex, Color fillColor);
    }
}
