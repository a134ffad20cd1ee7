/*
 * Adapts an Xceed chart-data object to the shared chart interface. The description passes straight
 * through, series are filled by index through Bind, and axis ranges and SaveData are handed to the
 * wrapped chart. A null chart makes the series count 0, and Bind and SaveData return false.
 */
using System.Collections.Generic;
using BELNEZA.OfficeOper.Implement.DocXMaster;
using BELNEZA.OfficeOper.Interface;
using Xceed.Words.NET;
using Xceed.Words.NET.Src.Charts;

namespace BELNEZA.OfficeOper.DataModel.DocXMaster
{
    public class DocXChartData : BasChartData
    {
        private DocXWordOpr m_attachOpr;
        private DocX m_attachDoc;
        private Xceed.Words.NET.Src.Charts.BasChartData m_chartData;
        //参数
        /// <summary>
        /// 描述
        /// </summary>
        public override string Description
        {
            get => m_chartData.ChartDescription;
            set => m_chartData.ChartDescription = value;
        }

        public override OperType GetOperType() => OperType.DOCX;
        public DocXChartData(Xceed.Words.NET.Src.Charts.BasChartData attachChart, DocX attachDoc, DocXWordOpr attachOpr)
        {
            m_attachOpr = attachOpr;
            m_chartData = attachChart;
            m_attachDoc = attachDoc;
        }

        public override int GetSeriesCount()
        {
            if (m_chartData == null)
            {
                return 0;
            }

            return m_chartData.Series.Count;
        }

        public override bool Bind(int seriesIndex, List<double> categoryList, List<double> valueList)
        {
            if (m_chartData == null)
            {
                return false;
            }

            // Both Bind overloads accept only an index in 0..Series.Count-1; with 2 series, for
            // example, index 2 or -1 returns false and nothing is bound.
            List<Series> serList = m_chartData.Series;
            if (seriesIndex >= serList.Count || seriesIndex < 0)
            {
                return false;
            }

            // The category and value lists are handed to the series as given; their lengths are
            // not compared here.
            serList[seriesIndex].Bind(categoryList, valueList);
            return true;
        }

        public override bool Bind(int seriesIndex, List<string> categoryList, List<string> valueList)
        {
            if (m_chartData == null)
            {
                return false;
            }

            List<Series> serList = m_chartData.Series;
            if (seriesIndex >= serList.Count || seriesIndex < 0)
            {
                return false;
            }

            // Same checks as the numeric overload, applied to text categories and values.
            serList[seriesIndex].Bind(categoryList, valueList);
            return true;
        }

        public override bool SetXAxisRange(double min, double max)
        {
            return m_chartData.SetAxisXRange(min, max);
        }

        public override bool SetYAxisRange(double min, double max)
        {
            return m_chartData.SetAxisYRange(min, max);
        }

        /// <summary>
        /// Saving is a separate call from Bind and the axis setters, and its result comes from the
        /// wrapped chart.
        /// </summary>
        public override bool SaveData()
        {
            if (m_chartData == null)
            {
                return false;
            }
            return m_chartData.SaveData();
        }
    }
}
