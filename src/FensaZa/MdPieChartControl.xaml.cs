/*
 * Draws a pie chart in a WPF user control, using the Telerik PieSeries found as the first series
 * of ChartMain. Both constructors bind that series' DataContext to the data list and read the view
 * model from the control's DataContext after InitializeComponent. Chart settings are copied from a
 * ChartProp into the view model field by field, both by the parameterised constructor and by the
 * ChartProperties setter. Slice colours come from the palette's GlobalEntries, cycled by item
 * index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace FensaZa
{
    /// <summary>
    /// 饼图控件
    /// </summary>
    public partial class MdPieChartControl : UserControl
    {
        /// <summary>
        /// Obtained with an "as" cast, so it is null if the first series of ChartMain is not a
        /// PieSeries.
        /// </summary>
        private PieSeries chartSeries;
        private double doubleLength = 10;
        private ChartPalette currentPalette;
        private readonly MdPieChartViewModel viewModel;
        private List<BaseData> data;
        /// <summary>
        /// The Data setter assigns the same list reference as data, not a copy.
        /// </summary>
        private List<BaseData> originalData;
        private ChartProp chartProp;

        /// <summary>
        /// 获取或设置是否显示标签
        /// </summary>
        public bool ShowLabel
        {
            // Reads and writes the series directly, so it needs chartSeries to be assigned, which
            // both constructors do.
            get { return chartSeries.ShowLabels; }
            set { chartSeries.ShowLabels = value; }
        }

        /// <summary>
        /// 调色板
        /// </summary>
        public ChartPalette Palette
        {
            get
            {
                return currentPalette;
            }
            set
            {
                currentPalette = value;

                if (data != null)
                {
                    // Item i gets entry i mod the entry count: with 7 items and 5 entries, items 5
                    // and 6 reuse entries 0 and 1; an empty GlobalEntries makes the modulo throw
                    // DivideByZeroException.
                    int i = 0;
                    foreach (var item in data)
                    {
                        System.Windows.Media.Brush brush = currentPalette.GlobalEntries[i % currentPalette.GlobalEntries.Count].Fill;
                        item.Color = brush;
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 图表属性
        /// </summary>
        public ChartProp ChartProperties
        {
            get { return chartProp; }
            set
            {
                // A null value is ignored and the previous properties stay in place.
                if (value == null)
                    return;
                chartProp = value;
                // The view model is null when the DataContext held nothing, and then the
                // properties are only stored.
                if (viewModel != null)
                {
                    viewModel.AxisLabelFormat = chartProp.AxisLabelFormat;
                    viewModel.AxisMaxValue = chartProp.AxisMaxValue;
                    viewModel.AxisStep = chartProp.AxisStep;
                    viewModel.AxisTitleVerical = chartProp.AxisTitleV;
                    viewModel.AxisTitleHorizontal = chartProp.AxisTitleH;
                    viewModel.BarCombineMode = chartProp.BarCombineMode;
                    viewModel.ChartOrientation = chartProp.ChartOrientation;
                    viewModel.GapLength = chartProp.GapLength;
                    viewModel.IsShowLabelsEnabled = chartProp.IsShowLabelsEnabled;
                    viewModel.MajorLinesVisibility = chartProp.MajorLinesVisibility;
                    viewModel.ShowLabels = chartProp.ShowLabels;
                }
            }
        }

        public List<BaseData> Data
        {
            get { return data; }
            set
            {
                // No recolouring happens here, so items keep their existing Color until Palette is
                // set again.
                data = value;
                originalData = data;
                if (chartSeries != null)
                {
                    chartSeries.DataContext = data;
                    // Forces a redraw so the chart reflects the new list.
                    chartSeries.InvalidateVisual();
                }
            }
        }

        public MdPieChartControl()
        {

            InitializeComponent();
            // The data list is still empty at this point, so setting the default palette needs no
            // recolouring.
            currentPalette = Telerik.Windows.Controls.ChartView.ChartPalettes.Material;
            chartProp = new ChartProp();
            chartSeries = this.ChartMain.Series[0] as PieSeries;
            this.data = new List<BaseData>();
            ShowLabel = true;
            this.chartSeries.DataContext = this.data;
            // The cast throws if DataContext holds a type other than MdPieChartViewModel.
            viewModel = (MdPieChartViewModel)this.DataContext;
        }


        public MdPieChartControl(List<BaseData> data,ChartPalette palette, ChartProp chartProp)
        {
            InitializeComponent();
            this.viewModel = (MdPieChartViewModel)this.DataContext;
            // The view model is read before these argument checks, and chartProp is stored before
            // its own null check.
            if (data == null)
                throw new Exception("数据集不允许为空！");
            this.chartProp = chartProp;
            if (chartProp == null)
                throw new Exception("提供的标签属性集不允许为空！");

            viewModel.AxisLabelFormat = chartProp.AxisLabelFormat;
            viewModel.AxisMaxValue = chartProp.AxisMaxValue;
            viewModel.AxisStep = chartProp.AxisStep;
            viewModel.AxisTitleVerical = this.chartProp.AxisTitleV;
            viewModel.AxisTitleHorizontal = this.chartProp.AxisTitleH;
            viewModel.BarCombineMode = chartProp.BarCombineMode;
            viewModel.ChartOrientation = chartProp.ChartOrientation;
            viewModel.GapLength = chartProp.GapLength;
            viewModel.IsShowLabelsEnabled = chartProp.IsShowLabelsEnabled;
            viewModel.MajorLinesVisibility = chartProp.MajorLinesVisibility;
            viewModel.ShowLabels = chartProp.ShowLabels;

            chartSeries = this.ChartMain.Series[0] as PieSeries;

            this.currentPalette = palette;

            // With 3 entries and 5 items, the items receive entries 0, 1, 2, 0 and 1.
            int n = this.currentPalette.GlobalEntries.Count;
            for (int i = 0; i < data.Count; i++)
            {
                System.Windows.Media.Brush brush = this.currentPalette.GlobalEntries[i % n].Fill;
                data[i].Color = brush;
            }

            // The list is kept only after every item has been coloured, and originalData is left
            // unset on this path.
            this.data = data;
            // Labels are turned on here regardless of chartProp.ShowLabels, which only reaches the
            // view model.
            chartSeries.ShowLabels = true;
            this.chartSeries.DataContext = this.data;
        }
    }
}
