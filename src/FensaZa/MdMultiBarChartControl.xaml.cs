/*
 * Hosts a grouped bar chart inside a user control. Callers set Data to a list of series, each a
 * list of points, and the control copies those points and builds one bar series per inner list,
 * titling each legend entry from the Criterion of its first point. Display options are kept twice:
 * in a ChartProp object and in the view model taken from the DataContext. Setting ChartProperties
 * pushes a whole ChartProp into that view model. BarCombineMode rebuilds the series from the
 * stored copies, so Data should be set first, while ShowLabel and RedrawChart only act on series
 * already present.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Media.Imaging;

namespace FensaZa
{
    public partial class MdMultiBarChartControl : UserControl
    {
        private bool _showLabel;
        private bool _horizonalBar;
        private string _axisLabelFormat;
        private double _axisMaxValue;
        private List<ChartSeries> _series;
        private ChartPalette _palette;
        private readonly MdMultiBarChartViewModel _viewModel;
        /// <summary>
        /// The lists exactly as the caller passed them; the chart never binds to these.
        /// </summary>
        private List<List<BaseMultiData>> _data;
        /// <summary>
        /// Per-series copies of _data made by the Data setter; each inner list becomes the
        /// ItemsSource of one BarSeries, and BarCombineMode rebuilds the series from these.
        /// </summary>
        private List<List<BaseMultiData>> _seriesList;
        private ChartProp _chartProperties;


        public bool ShowLabel
        {
            get => _showLabel;
            set
            {
                _showLabel = value;
                // Only series already in the chart change; series created later by Data or
                // BarCombineMode start with ShowLabels true whatever this value is.
                foreach (var item in ChartMain.Series)
                {
                    item.ShowLabels = value;
                }
            }
        }

        public string AxisTitleVerical
        {
            get => _viewModel.AxisTitleVerical;
            set
            {
                // Writing both ChartProp and the view model keeps the ChartProperties getter in
                // step with what is displayed.
                _chartProperties.AxisTitleV = value;
                _viewModel.AxisTitleVerical = value;
            }
        }

        public string AxisTitleHorizontal
        {
            get => _viewModel.AxisTitleHorizontal;
            set
            {
                _chartProperties.AxisTitleH = value;
                _viewModel.AxisTitleHorizontal = value;
            }
        }

        public AxisLabelFitMode LabelFitMode
        {
            get => _viewModel.LabelFitMode;
            set
            {
                _chartProperties.LabelFitMode = value;
                _viewModel.LabelFitMode = value;
            }
        }

        public ChartSeriesCombineMode BarCombineMode
        {
            get => _viewModel.BarCombineMode;
            set
            {
                _chartProperties.BarCombineMode = value;
                _viewModel.BarCombineMode = value;
                // Series are rebuilt rather than updated so each new label definition gets the
                // alignment that suits the new mode.
                ChartMain.Series.Clear();
                for (var j = 0; j < _seriesList.Count; j++)
                {
                    var series = new BarSeries
                    {
                        CategoryBinding = new PropertyNameDataPointBinding("RepresentativeName"),
                        ValueBinding = new PropertyNameDataPointBinding("Val"),
                        ShowLabels = true
                    };

                    var def = new ChartSeriesLabelDefinition
                    {
                        Format = "{NumberOfPersons}",
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    // Stack and Stack100 centre labels on the bar; other modes put them at the bar
                    // end, to the right of a horizontal bar or on top of a vertical one. For
                    // example, Cluster with HorizonalBar true gives Right and Center.
                    if (value == ChartSeriesCombineMode.Stack || value == ChartSeriesCombineMode.Stack100)
                    {
                        def.HorizontalAlignment = HorizontalAlignment.Center;
                        def.VerticalAlignment = VerticalAlignment.Center;
                    }
                    else if (_horizonalBar)
                    {
                        def.VerticalAlignment = VerticalAlignment.Center;
                        def.HorizontalAlignment = HorizontalAlignment.Right;
                    }
                    else
                    {
                        def.VerticalAlignment = VerticalAlignment.Top;
                        def.HorizontalAlignment = HorizontalAlignment.Center;
                    }

                    series.LabelDefinitions.Add(def);

                    // The combine mode is bound to the BarCombineMode path rather than set
                    // directly, so it follows the value resolved through the series' data context.
                    series.SetBinding(CategoricalSeries.CombineModeProperty, new Binding("BarCombineMode"));
                    series.LegendSettings = new SeriesLegendSettings();
                    // The legend title comes from the first point, so every inner list must hold
                    // at least one item, or indexing [0] throws ArgumentOutOfRangeException.
                    series.LegendSettings.SetValue(SeriesLegendSettings.TitleProperty, _seriesList[j][0].Criterion);
                    series.ItemsSource = _seriesList[j];
                    ChartMain.Series.Add(series);
                }
            }
        }

        public bool HorizonalBar
        {
            get => _horizonalBar;
            set
            {
                // Axes are swapped only when the orientation actually changes, so assigning the
                // same value twice leaves them in place.
                if (_horizonalBar != value)
                {
                    var h = ChartMain.HorizontalAxis;
                    var v = ChartMain.VerticalAxis;
                    // Both axes are detached first so neither axis object is assigned to two slots
                    // at once during the swap.
                    ChartMain.HorizontalAxis = null;
                    ChartMain.VerticalAxis = null;
                    ChartMain.HorizontalAxis = v;
                    ChartMain.VerticalAxis = h;
                }

                _horizonalBar = value;
                _viewModel.ChartOrientation =
                    _horizonalBar ? Orientation.Horizontal : Orientation.Vertical;
            }
        }

        public ChartPalette Palette
        {
            get => _palette;
            set
            {
                _palette = value;
                _viewModel.Palette = _palette;
            }
        }

        public ChartProp ChartProperties
        {
            get => _chartProperties;
            set
            {
                // A null assignment is ignored and the previous ChartProp is kept.
                if (value == null)
                {
                    return;
                }

                _chartProperties = value;

                if (_viewModel != null)
                {
                    // Copies each ChartProp setting into the view model. The control's own fields
                    // such as _horizonalBar and _palette are not touched, and ChartOrientation
                    // changes here without the axis swap that HorizonalBar performs.
                    _viewModel.AxisMaxValue = _chartProperties.AxisMaxValue;
                    _viewModel.AxisStep = _chartProperties.AxisStep;
                    _viewModel.AxisTitleVerical = _chartProperties.AxisTitleV;
                    _viewModel.AxisTitleHorizontal = _chartProperties.AxisTitleH;
                    _viewModel.ChartOrientation = _chartProperties.ChartOrientation;
                    _viewModel.LabelFitMode = _chartProperties.LabelFitMode;
                    _viewModel.BarCombineMode = _chartProperties.BarCombineMode;
                    _viewModel.AxisLabelFormat = _chartProperties.AxisLabelFormat;
                    _viewModel.IsShowLabelsEnabled = _chartProperties.IsShowLabelsEnabled;
                    _viewModel.ShowLabels = _chartProperties.ShowLabels;
                    _viewModel.MajorLinesVisibility = _chartProperties.MajorLinesVisibility;
                    _viewModel.GapLength = _chartProperties.GapLength;
                }
            }
        }

        public List<List<BaseMultiData>> Data
        {
            get => _data;
            set
            {
                // The caller's list is stored as is, so the getter returns it rather than the
                // copies; a null value throws at the foreach below.
                _data = value;

                _seriesList.Clear();
                foreach (var seriesData in _data)
                {
                    var seriesCopy = new List<BaseMultiData>();
                    foreach (var item in seriesData)
                    {
                        // Each point is copied, so later edits to the caller's objects do not
                        // reach the chart until Data is set again.
                        var itemCopy = new BaseMultiData(item.RepresentativeName, item.Criterion, item.Val);
                        seriesCopy.Add(itemCopy);
                    }

                    _seriesList.Add(seriesCopy);
                }

                ChartMain.Series.Clear();
                for (var j = 0; j < _seriesList.Count; j++)
                {
                    var series = new BarSeries
                    {
                        CategoryBinding = new PropertyNameDataPointBinding("RepresentativeName"),
                        ValueBinding = new PropertyNameDataPointBinding("Val"),
                        ShowLabels = true
                    };

                    // Only vertical centring is set here; the mode-specific alignments are applied
                    // when BarCombineMode is next assigned.
                    var def = new ChartSeriesLabelDefinition
                    {
                        Format = "{NumberOfPersons}", VerticalAlignment = VerticalAlignment.Center
                    };
                    series.LabelDefinitions.Add(def);

                    series.SetBinding(CategoricalSeries.CombineModeProperty, new Binding("BarCombineMode"));
                    series.LegendSettings = new SeriesLegendSettings();
                    series.LegendSettings.SetValue(SeriesLegendSettings.TitleProperty, _seriesList[j][0].Criterion);
                    series.ItemsSource = _seriesList[j];
                    ChartMain.Series.Add(series);
                }

                // Requests a fresh render now that the whole series collection has been replaced.
                ChartMain.InvalidateVisual();
            }
        }

        public MdMultiBarChartControl()
        {
            _showLabel = true;
            CheckLicenceInf.CheckT();
            InitializeComponent();
            _axisMaxValue = 10;
            _data = new List<List<BaseMultiData>>();
            _seriesList = new List<List<BaseMultiData>>();
            // DataContext must already be a MdMultiBarChartViewModel once InitializeComponent
            // returns, or this cast throws. The view model is captured once because the field is
            // readonly.
            _viewModel = (MdMultiBarChartViewModel)DataContext;
            _axisLabelFormat = "{0}";
            _palette = ChartPalettes.Material;
            // A default ChartProp keeps the property setters that write into _chartProperties from
            // hitting null before ChartProperties is assigned.
            _chartProperties = new ChartProp();
            _series = null;
        }

        private void MdMultiBarChartControl_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the legend scroll area 29 units shorter than the grid; for example, a grid 329
            // high gives a legend height of 300.
            ScrollLegend.Height = GridMain.ActualHeight - 29;
        }

        public void RedrawChart()
        {
            foreach (var item in ChartMain.Series)
            {
                // The palette is invalidated along with the visual so existing series recompute
                // their colours, for example after Palette has changed.
                item.InvalidatePalette();
                item.InvalidateVisual();
            }
        }

        public void ExportToPng(string filename)
        {
            // FileMode.Create replaces any existing file, and the using block closes the stream
            // after the PNG encoder has written the image.
            using (var fs = File.Open(filename, FileMode.Create))
            {
                ChartMain.ExportToImage(fs, new PngBitmapEncoder());
            }
        }
    }
}
