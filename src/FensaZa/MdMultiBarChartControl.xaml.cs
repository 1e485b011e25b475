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
        private List<List<BaseMultiData>> _data;
        private List<List<BaseMultiData>> _seriekList;
        private ChartProp _chartPropToCheckTheChanges;


        public bool ShowLabel
        {
            get => _showLabel;
            set
            {
                _showLabel = value;
                foreach (var item in ChartMain.Series)
                {
                    ((BarSeries)item).ShowLabels = value;
                }
            }
        }

        public string AxisTitleVerical
        {
            get => (string)_viewModel.AxisTitleVerical;
            set
            {
                _chartPropToCheckTheChanges.AxisTitleV = value;
                _viewModel.AxisTitleVerical = value;
            }
        }

        public string AxisTitleHorizontal
        {
            get => (string)_viewModel.AxisTitleHorizontal;
            set
            {
                _chartPropToCheckTheChanges.AxisTitleH = value;
                _viewModel.AxisTitleHorizontal = value;
            }
        }

        public AxisLabelFitMode LabelFitMode
        {
            get => _viewModel.LabelFitMode;
            set
            {
                _chartPropToCheckTheChanges.LabelFitMode = value;
                _viewModel.LabelFitMode = value;
            }
        }

        public ChartSeriesCombineMode BarCombineMode
        {
            get => _viewModel.BarCombineMode;
            set
            {
                _chartPropToCheckTheChanges.BarCombineMode = value;
                _viewModel.BarCombineMode = value;
                ChartMain.Series.Clear();
                for (var j = 0; j < _seriekList.Count; j++)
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

                    var bindingHorizonalBar = new Binding("BarCombineMode");
                    series.SetBinding(CategoricalSeries.CombineModeProperty, bindingHorizonalBar);
                    series.LegendSettings = new SeriesLegendSettings();
                    series.LegendSettings.SetValue(SeriesLegendSettings.TitleProperty, _seriekList[j][0].Criterion);
                    series.ItemsSource = _seriekList[j];
                    ChartMain.Series.Add(series);
                }
            }
        }

        public bool HorizonalBar
        {
            get => _horizonalBar;
            set
            {
                if (_horizonalBar != value)
                {
                    var h = (CartesianAxis)ChartMain.HorizontalAxis;
                    var v = (CartesianAxis)ChartMain.VerticalAxis;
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
            get => _chartPropToCheckTheChanges;
            set
            {
                if (value == null)
                {
                    return;
                }

                _chartPropToCheckTheChanges = value;

                if (_viewModel != null)
                {
                    _viewModel.AxisMaxValue = _chartPropToCheckTheChanges.AxisMaxValue;
                    _viewModel.AxisStep = _chartPropToCheckTheChanges.AxisStep;
                    _viewModel.AxisTitleVerical = _chartPropToCheckTheChanges.AxisTitleV;
                    _viewModel 
.AxisTitleHorizontal = _chartPropToCheckTheChanges.AxisTitleH;
                    _viewModel.ChartOrientation = _chartPropToCheckTheChanges.ChartOrientation;
                    _viewModel.LabelFitMode = _chartPropToCheckTheChanges.LabelFitMode;
                    _viewModel.BarCombineMode = _chartPropToCheckTheChanges.BarCombineMode;
                    _viewModel.AxisLabelFormat = _chartPropToCheckTheChanges.AxisLabelFormat;
                    _viewModel.IsShowLabelsEnabled = _chartPropToCheckTheChanges.IsShowLabelsEnabled;
                    _viewModel.ShowLabels = _chartPropToCheckTheChanges.ShowLabels;
                    _viewModel.MajorLinesVisibility = _chartPropToCheckTheChanges.MajorLinesVisibility;
                    _viewModel.GapLength = _chartPropToCheckTheChanges.GapLength;
                }
            }
        }

        public List<List<BaseMultiData>> Data
        {
            get => _data;
            set
            {
                _data = value;

                _seriekList.Clear();
                foreach (var prom in _data)
                {
                    var po = new List<BaseMultiData>();
                    foreach (var item in prom)
                    {
                        var nn = new BaseMultiData(item.RepresentativeName, item.Criterion, item.Val);
                        po.Add(nn);
                    }

                    _seriekList.Add(po);
                }

                ChartMain.Series.Clear();
                for (var j = 0; j < _seriekList.Count; j++)
                {
                    var series = new BarSeries
                    {
                        CategoryBinding = new PropertyNameDataPointBinding("RepresentativeName"),
                        ValueBinding = new PropertyNameDataPointBinding("Val"),
                        ShowLabels = true
                    };

                    var def = new ChartSeriesLabelDefinition
                    {
                        Format = "{NumberOfPersons}", VerticalAlignment = VerticalAlignment.Center
                    };
                    series.LabelDefinitions.Add(def);

                    var bindingHorizonalBar = new Binding("BarCombineMode");
                    series.SetBinding(CategoricalSeries.CombineModeProperty, bindingHorizonalBar);
                    series.LegendSettings = new SeriesLegendSettings();
                    series.LegendSettings.SetValue(SeriesLegendSettings.TitleProperty, _seriekList[j][0].Criterion);
                    series.ItemsSource = _seriekList[j];
                    ChartMain.Series.Add(series);
                }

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
            _seriekList = new List<List<BaseMultiData>>();
            _viewModel = (MdMultiBarChartViewModel)DataContext;
            _axisLabelFormat = "{0}";
            _palette = ChartPalettes.Material;
            _chartPropToCheckTheChanges = new ChartProp();
            _series = null;
        }

        private void MdMultiBarChartControl_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ScrollLegend.Height = GridMain.ActualHeight - 29;
        }

        public void RedrawChart()
        {
            foreach (var item in ChartMain.Series)
            {
                item.InvalidatePalette();
                item.InvalidateVisual();
            }
        }

        public void ExportToPng(string filename)
        {
            using (var fs = File.Open(filename, FileMode.Create))
            {
                ChartMain.ExportToImage(fs, new PngBitmapEncoder());
            }
        }
    }
}
