// Stand-in for the DocX library (namespace Xceed.Words.NET), which no registry serves here,
// built on the Open XML SDK; it holds only the members that BELNEZA.OfficeOper calls.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace Xceed.Words.NET.Src.Charts
{
    /// <summary>
    /// A chart drawn in the document. Bind and the axis setters change a copy of the chart in memory;
    /// SaveData writes that copy into the document's chart part.
    /// </summary>
    public class BasChartData
    {
        private readonly ChartPart m_part;
        private readonly DW.DocProperties m_drawingProperties;
        private readonly C.ChartSpace m_chartSpace;

        internal BasChartData(ChartPart part, DW.DocProperties drawingProperties)
        {
            m_part = part;
            m_drawingProperties = drawingProperties;
            m_chartSpace = (C.ChartSpace)part.ChartSpace.CloneNode(true);
            Series = PlotArea.Elements().SelectMany(chart => chart.Elements().Where(e => e.LocalName == "ser"))
                .Select(ser => new Series((OpenXmlCompositeElement)ser)).ToList();
        }

        /// <summary>
        /// The alt-text description of the drawing that holds the chart.
        /// </summary>
        public string ChartDescription
        {
            get => m_drawingProperties.Description?.Value;
            set => m_drawingProperties.Description = value;
        }

        public List<Series> Series { get; }

        private C.PlotArea PlotArea => m_chartSpace.Descendants<C.PlotArea>().First();

        public bool SetAxisXRange(double min, double max)
        {
            return SetAxisRange(0, min, max);
        }

        public bool SetAxisYRange(double min, double max)
        {
            return SetAxisRange(1, min, max);
        }

        public bool SaveData()
        {
            m_part.ChartSpace = (C.ChartSpace)m_chartSpace.CloneNode(true);
            return true;
        }

        /// <summary>
        /// Axis 0 is the category axis, 1 the value axis; a chart with no category axis, such as a
        /// scatter chart, has its first and second value axis there.
        /// </summary>
        private bool SetAxisRange(int axisIndex, double min, double max)
        {
            List<OpenXmlElement> axes = PlotArea.Elements().Where(e => e is C.CategoryAxis || e is C.DateAxis).Take(1)
                .Concat(PlotArea.Elements<C.ValueAxis>()).ToList();
            if (axisIndex >= axes.Count)
            {
                return false;
            }

            C.Scaling scaling = axes[axisIndex].GetFirstChild<C.Scaling>();
            scaling.MaxAxisValue = new C.MaxAxisValue { Val = max };
            scaling.MinAxisValue = new C.MinAxisValue { Val = min };
            return true;
        }
    }

    /// <summary>
    /// A series of a chart: its categories and values (x and y values in a scatter chart).
    /// </summary>
    public class Series
    {
        private readonly OpenXmlCompositeElement m_series;

        internal Series(OpenXmlCompositeElement series)
        {
            m_series = series;
        }

        public void Bind(List<double> categories, List<double> values)
        {
            SetData("cat", "xVal", true, categories.Select(Format).ToList());
            SetData("val", "yVal", true, values.Select(Format).ToList());
        }

        public void Bind(List<string> categories, List<string> values)
        {
            SetData("cat", "xVal", false, categories);
            SetData("val", "yVal", true, values);
        }

        private static string Format(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Makes points the cached data of the series' categories or values, kept under the formula
        /// the series had, or as literal data where it had none.
        /// </summary>
        private void SetData(string name, string scatterName, bool numeric, List<string> points)
        {
            OpenXmlCompositeElement data = m_series.Elements().OfType<OpenXmlCompositeElement>()
                .FirstOrDefault(e => e.LocalName == name || e.LocalName == scatterName);
            if (data == null)
            {
                return;
            }

            string formula = data.Descendants<C.Formula>().FirstOrDefault()?.Text;
            List<OpenXmlElement> cache = new List<OpenXmlElement>();
            if (numeric)
            {
                cache.Add(new C.FormatCode("General"));
            }
            cache.Add(new C.PointCount { Val = (uint)points.Count });
            for (int i = 0; i < points.Count; i++)
            {
                C.NumericValue point = new C.NumericValue(points[i]);
                cache.Add(numeric ? new C.NumericPoint(point) { Index = (uint)i } : new C.StringPoint(point) { Index = (uint)i });
            }

            data.RemoveAllChildren();
            if (formula == null)
            {
                data.AppendChild<OpenXmlElement>(numeric ? new C.NumberLiteral(cache) : new C.StringLiteral(cache));
            }
            else if (numeric)
            {
                data.AppendChild(new C.NumberReference(new C.Formula(formula), new C.NumberingCache(cache)));
            }
            else
            {
                data.AppendChild(new C.StringReference(new C.Formula(formula), new C.StringCache(cache)));
            }
        }
    }
}
