using System.Windows.Controls;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;

namespace FensaZa
{
    /// <summary>
    /// The chart's properties, starting at the values MdMultiBarChartViewModel starts with.
    /// </summary>
    public class ChartProp
    {
        public string AxisTitleV { get; set; } = "Amount";
        public string AxisTitleH { get; set; } = "Quarter";
        public AxisLabelFitMode LabelFitMode { get; set; } = AxisLabelFitMode.Rotate;
        public ChartSeriesCombineMode BarCombineMode { get; set; } = ChartSeriesCombineMode.Cluster;
        public double AxisMaxValue { get; set; } = 20000;
        public double AxisStep { get; set; } = 5000;
        public Orientation ChartOrientation { get; set; } = Orientation.Vertical;
        public string AxisLabelFormat { get; set; } = "";
        public bool IsShowLabelsEnabled { get; set; } = true;
        public bool ShowLabels { get; set; }
        public GridLineVisibility MajorLinesVisibility { get; set; } = GridLineVisibility.Y;
        public double GapLength { get; set; } = 0.2;
    }
}
