/*
 * A WPF user control that shows one Telerik chart series of BaseData bars and keeps two lists for
 * it: the caller's list and a copied display list that is bound as the series DataContext. Data,
 * Sort and NoSort each rebuild the display list from the caller's list, and Palette recolors both
 * lists by position. Axis and label settings are stored in a ChartProp and forwarded to the view
 * model taken from DataContext at construction. ExportToPng renders the whole chart to a PNG file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.ChartView;
using Telerik.Charting;
using Telerik.Windows.Media.Imaging;

namespace FensaZa
{
    /// <summary>
    /// MdSingleBarChartControl.xaml 的互動邏輯
    /// </summary>
    public partial class MdSingleBarChartControl : UserControl
    {
        #region Members
        /// <summary>
        /// Returned by HorizonalBar and read by the Data setter to place labels; true means
        /// horizontal bars.
        /// </summary>
        private bool m_bOrientation = false;

        private double m_nGap = 10;

        /// <summary>
        /// Series[0] of ChartMain, assigned in the constructor; all data binding, label definitions
        /// and ShowLabel go through this series.
        /// </summary>
        private ChartSeries m_SingleChartSeries;

        private ChartPalette m_ChartPalette = null;

        /// <summary>
        /// Cast from DataContext in the constructor; the ChartProperties setter skips forwarding
        /// when it is null.
        /// </summary>
        private readonly MdMultiBarChartViewModel _viewModel;

        /// <summary>
        /// 詳細資料
        /// </summary>
        private List<BaseData> m_listBaseData = null;

        /// <summary>
        /// 暫時存放
        /// </summary>
        private List<BaseData> m_listDataTemp = null;

        /// <summary>
        /// Kept in step by the axis title and LabelFitMode setters, so the ChartProperties getter
        /// reflects changes made through them.
        /// </summary>
        private ChartProp _CurrentChartProperties;

        /// <summary>
        /// 垂直標題
        /// </summary>
        private string m_VerticalAxisTitle = "";
        #endregion

        #region Properties
        public bool ShowLabel
        {
            // Reads and writes the series directly, so neither the view model nor
            // ChartProp.ShowLabels sees this change.
            get { return this.m_SingleChartSeries.ShowLabels; }
            set { this.m_SingleChartSeries.ShowLabels = value; }
        }

        public string AxisTitleVerical
        {
            get => this._viewModel.AxisTitleVerical;
            set
            {
                // Stores the value in ChartProp and in the view model, so both stay in step.
                this._CurrentChartProperties.AxisTitleV = value;
                this._viewModel.AxisTitleVerical = value;
            }
        }

        public string AxisTitleHorizontal
        {
            get => this._viewModel.AxisTitleHorizontal;
            set
            {
                this._CurrentChartProperties.AxisTitleH = value;
                this._viewModel.AxisTitleHorizontal = value;
            }
        }

        public AxisLabelFitMode LabelFitMode
        {
            get => this._viewModel.LabelFitMode;
            set
            {
                this._CurrentChartProperties.LabelFitMode = value;
                this._viewModel.LabelFitMode = value;
            }
        }

        /// <summary>
        /// 是否顯示為水平長條
        /// </summary>
        public bool HorizonalBar
        {
            get => this.m_bOrientation;
        }

        public ChartPalette Palette
        {
            get => m_ChartPalette;
            set
            {
                // The palette is stored even when the early return below skips recoloring.
                this.m_ChartPalette = value;

                // 改以資料序列來做色彩設置
                #region 改以資料序列來做色彩設置
                if (this.m_listBaseData == null || this.m_listDataTemp == null)
                {
                    return;
                }

                {
                    int nPaletteIndex = 0;
                    foreach (BaseData oBaseData in this.m_listBaseData)
                    {
                        // Colors cycle through the palette by position: with 3 entries, index 3
                        // gets entry 0 and index 4 gets entry 1. The palette needs at least one
                        // entry for the modulo.
                        Brush brushfill = this.m_ChartPalette.GlobalEntries[nPaletteIndex % this.m_ChartPalette.GlobalEntries.Count].Fill;
                        oBaseData.Color = brushfill;
                        nPaletteIndex++;
                    }
                }

                {
                    // The display list is recolored by its own positions, so after Sort the colors
                    // follow the sorted order and not the matching source items.
                    int nPaletteIndex = 0;
                    foreach (BaseData oBaseData in this.m_listDataTemp)
                    {
                        Brush brushfill = this.m_ChartPalette.GlobalEntries[nPaletteIndex % this.m_ChartPalette.GlobalEntries.Count].Fill;
                        oBaseData.Color = brushfill;
                        nPaletteIndex++;
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// 标签參數，字体，大小，颜色
        /// </summary>
        /// <value>标签參數，字体，大小，颜色</value>
        public ChartProp ChartProperties
        {
            get
            {
                return this._CurrentChartProperties;
            }
            set
            {
                // A null value is ignored and the previous properties stay in place.
                if (value == null)
                {
                    return;
                }

                this._CurrentChartProperties = value;
                // The properties are kept even without a view model, but nothing is forwarded in
                // that case.
                if (this._viewModel == null)
                {
                    return;
                }

                //Axis
                this._viewModel.AxisLabelFormat = this._CurrentChartProperties.AxisLabelFormat;
                this._viewModel.AxisMaxValue = this._CurrentChartProperties.AxisMaxValue;
                this._viewModel.AxisStep = this._CurrentChartProperties.AxisStep;
                this._viewModel.AxisTitleVerical = this._CurrentChartProperties.AxisTitleV;
                this._viewModel.AxisTitleHorizontal = this._CurrentChartProperties.AxisTitleH;
                this._viewModel.BarCombineMode = this._CurrentChartProperties.BarCombineMode;
                this._viewModel.ChartOrientation = this._CurrentChartProperties.ChartOrientation;
                this._viewModel.GapLength = this._CurrentChartProperties.GapLength;
                this._viewModel.IsShowLabelsEnabled = this._CurrentChartProperties.IsShowLabelsEnabled;
                this._viewModel.MajorLinesVisibility = this._CurrentChartProperties.MajorLinesVisibility;
                this._viewModel.ShowLabels = this._CurrentChartProperties.ShowLabels;
                this._viewModel.LabelFitMode = this._CurrentChartProperties.LabelFitMode;
            }
        }

        public List<BaseData> Data
        {
            get => this.m_listBaseData;
            set
            {
                // The caller's list is kept by reference, and later edits to it appear only after
                // Data, Sort or NoSort rebuilds the copy. A null list fails in the loop below.
                this.m_listBaseData = value;
                // Clears whichever list is currently bound, including one that Sort or NoSort
                // swapped in.
                this.m_listDataTemp.Clear();

                foreach (BaseData item in this.m_listBaseData)
                {
                    // Copies name, value and color, so sorting the display list never reorders the
                    // caller's list.
                    var temp = new BaseData(item.RepresentativeName, item.Val, item.Color);
                    this.m_listDataTemp.Add(temp);
                }

                // Set series data.
                this.m_SingleChartSeries.DataContext = this.m_listDataTemp;

                // Series label definition.
                var oDefinition = new ChartSeriesLabelDefinition();
                // F2 shows two decimal places, so a value of 12.5 is labeled 12.50.
                oDefinition.Format = "{1:F2}";

                // Horizontal bars get labels centered vertically at the right; vertical bars get
                // them centered at the top.
                if (this.m_bOrientation)
                {
                    oDefinition.VerticalAlignment = VerticalAlignment.Center;
                    oDefinition.HorizontalAlignment = HorizontalAlignment.Right;
                }
                else
                {
                    oDefinition.VerticalAlignment = VerticalAlignment.Top;
                    oDefinition.HorizontalAlignment = HorizontalAlignment.Center;
                }

                // Clearing first keeps repeated Data assignments from stacking label definitions.
                this.m_SingleChartSeries.LabelDefinitions.Clear();
                this.m_SingleChartSeries.LabelDefinitions.Add(oDefinition);
                // Forces a redraw, since the series got a new DataContext and new label
                // definitions.
                this.m_SingleChartSeries.InvalidateVisual();
            }
        }
        #endregion

        #region Functions

        public MdSingleBarChartControl()
        {
            // Must run first, because ChartMain and its Series are created by the XAML.
            this.InitializeComponent();

            // Default palette; items take the colors they already have until Palette is set.
            this.m_ChartPalette = ChartPalettes.Material;

            this._CurrentChartProperties = new ChartProp();

            // Store the reference in a local variable for convinience.
            this.m_SingleChartSeries = this.ChartMain.Series[0];

            this.m_listBaseData = new List<BaseData>();
            this.m_listDataTemp = new List<BaseData>();

            // Display label of the chart series.
            this.m_SingleChartSeries.ShowLabels = true;

            // The display list is bound at once, so the series is valid before any Data call.
            this.m_SingleChartSeries.DataContext = this.m_listDataTemp;

            // Throws InvalidCastException if the XAML DataContext is of another type.
            this._viewModel = (MdMultiBarChartViewModel)this.DataContext;
        }

        /// <summary>
        /// Data descent order.
        /// </summary>
        /// <param name="descend">Descend order boolean, could be one of the following: 
        /// true - Use descent order to display the series,false - Use ascent order to display the series.</param>
        public void Sort(bool? descend = true)
        {
            // Each sort starts from a fresh copy of the caller's list, so repeated calls don't
            // compound. Only true picks descending; false and null both sort ascending.
            if (this.m_listBaseData == null)
            {
                return;
            }

            var clone = new List<BaseData>(this.m_listBaseData.Count);

            foreach (BaseData baseData in this.m_listBaseData)
            {
                var item = new BaseData(baseData.RepresentativeName, baseData.Val, baseData.Color);
                clone.Add(item);
            }

            // By default, series are displayed in descend order.
            IComparer<BaseData> comp = descend == true ?
                     (IComparer<BaseData>)new BaseDescentComparer() : (IComparer<BaseData>)new BaseAscentComparer();

            // Sort list array.
            clone.Sort(comp);
            // Replaces the bound list instead of sorting it in place; the Data setter later clears
            // this new list.
            this.m_listDataTemp = clone;

            // Update data display.
            this.m_SingleChartSeries.DataContext = this.m_listDataTemp;
            // Redraws the series with the newly bound, sorted list.
            this.m_SingleChartSeries.InvalidateVisual();
        }

        /// <summary>
        /// 不排序
        /// </summary>
        public void NoSort()
        {
            // Restores the caller's order by rebuilding fresh copies, discarding any sort.
            if (this.m_listBaseData == null)
            {
                return;
            }

            var clone = new List<BaseData>(this.m_listBaseData.Count);
            foreach (BaseData baseData in this.m_listBaseData)
            {
                var item = new BaseData(baseData.RepresentativeName, baseData.Val, baseData.Color);
                clone.Add(item);
            }

            // The copies carry the colors of the caller's items, which Palette set by their
            // positions in that list.
            this.m_listDataTemp = clone;

            // Update data display.
            this.m_SingleChartSeries.DataContext = this.m_listDataTemp;
            // Redraws the series with the rebuilt list in the caller's order.
            this.m_SingleChartSeries.InvalidateVisual();
        }

        /// <summary>
        /// Export image
        /// </summary>
        /// <param name="filename">Image file path name</param>
        public void ExportToPng(string filename)
        {
            // FileMode.Create overwrites an existing file, and the using block closes the stream
            // even if the export throws.
            using (Stream oFileStream = File.Open(filename, FileMode.Create))
            {
                this.ChartMain.ExportToImage(oFileStream, new PngBitmapEncoder());
            }
        }
        #endregion
    }
}
