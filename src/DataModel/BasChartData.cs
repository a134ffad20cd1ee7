/*
 * Base chart-data model that stores a description and answers every other chart operation with a
 * neutral result: zero series, false from both Bind overloads, from the axis-range setters and
 * from SaveData, and Unknown as its library. A library-specific subclass overrides these to bind
 * category and value lists to a series, set axis ranges and persist the data.
 */
using System.Collections.Generic;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.DataModel
{
    public class BasChartData : IChartData
    {
        public virtual string Description {get;set;}
        
        public virtual OperType GetOperType()
        {
            return OperType.Unknown;
        }
        
        public string GetDescription()
        {
            return this.Description;
        }
        public void SetDescription(string description)
        {
            this.Description = description;
        }

        /// <summary>
        /// With zero series, a caller that loops over series indices does nothing on the base.
        /// </summary>
        public virtual int GetSeriesCount()
        {
            return 0;
        }
        /// <summary>
        /// 图表赋值（数值）
        /// </summary>
        /// <param name="seriesIndex">系列序号</param>
        /// <param name="categoryList">类别列表</param>
        /// <param name="valueList">图表值列表</param>
        /// <returns></returns>
        public virtual bool Bind(int seriesIndex, List<double> categoryList, List<double> valueList)
        {
            return false;
        }

        /// <summary>
        /// 为图表赋值（字符串）
        /// </summary>
        /// <param name="seriesIndex"></param>
        /// <param name="categoryList"></param>
        /// <param name="valueList"></param>
        /// <returns></returns>
        public virtual bool Bind(int seriesIndex, List<string> categoryList, List<string> valueList)
        {
            return false;
        }

        public virtual bool SetXAxisRange(double min, double max)
        {
            return false;
        }

        public virtual bool SetYAxisRange(double min, double max)
        {
            return false;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        public virtual bool SaveData()
        {
            // False means nothing was written.
            return false;
        }
        
    }
}
