using System.Collections.Generic;

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// 图表接口
    /// </summary>
    public interface IChartData : IOfficeObject
    {
        /// <summary>
        /// 获取图表描述
        /// </summary>
        /// <returns>图表描述</returns>
        string GetDescription();

        /// <summary>
        /// 设置图表描述
        /// </summary>
        /// <param name="description">图表描述</param>
        void SetDescription(string description);

        /// <summary>
        /// 获取系列数量
        /// </summary>
        /// <returns>系列数量</returns>
        int GetSeriesCount();

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="categoryList">X轴数据列表</param>
        /// <param name="valueList">Y轴数据列表</param>
        bool Bind(int seriesIndex, List<double> categoryList, List<double> valueList);
        /// <summary>
        /// Same as the numeric overload but with text for categories and values; returns false for
        /// a missing chart or a bad index.
        /// </summary>
        bool Bind(int seriesIndex, List<string> categoryList, List<string> valueList);

        /// <summary>
        /// 设置X轴范围
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        /// <returns></returns>
        bool SetXAxisRange(double min, double max);

        /// <summary>
        /// 设置Y轴范围
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        /// <returns></returns>
        bool SetYAxisRange(double min, double max);

        /// <summary>
        /// 保存图表数据
        /// </summary>
        /// <returns>保存是否成功</returns>
        bool SaveData();
    }
}
