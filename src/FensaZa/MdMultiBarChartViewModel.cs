/*
 * Holds the display settings for a multi-series bar chart that a view binds to, and each setter
 * raises a change notification only when the value actually changes. Setting BarCombineMode sets
 * several other properties in turn: labels are switched off, the label toggle is enabled only for
 * Cluster, and the gap, axis range, step, vertical title and label format are rewritten for the
 * chosen mode. Changing ChartOrientation moves the major grid lines to match. The constructor
 * starts in Cluster mode with the same axis values the Cluster branch would apply, fills the
 * palette choices and selects Windows8.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Telerik.Charting;
using System.Windows.Controls;

namespace FensaZa
{
    public partial class MdMultiBarChartViewModel : ViewModelBase
    {
        /// <summary>
        /// Assigned directly in the constructor rather than through BarCombineMode, so
        /// ApplyMultiProperties and ApplyAxisProperties do not run at construction time.
        /// </summary>
        private ChartSeriesCombineMode barCombineMode;

        private Orientation chartOrientation;

        /// <summary>
        /// Starts false and is set back to false on every change of combine mode.
        /// </summary>
        private bool showLabels;

        /// <summary>
        /// After construction, this is true only while the combine mode is Cluster.
        /// </summary>
        private bool isShowLabelsEnabled;

        private double gapLength;

        /// <summary>
        /// Together with axisStep this fixes the value-axis ticks: Cluster gives 20000 / 5000 = 4
        /// steps and Stack100 gives 100 / 25 = 4, while Stack's 70000 / 16500 is not a whole number
        /// of steps.
        /// </summary>
        private double axisMaxValue;

        private double axisStep;

        private string axisTitleHorizontal;

        private string axisTitleVertical;

        /// <summary>
        /// An empty string is used for Cluster and Stack; Stack100 uses "{0:.#}%", so 25 formats as
        /// "25%" and 12.5 as "12.5%".
        /// </summary>
        private string axisLabelFormat;

        /// <summary>
        /// Never assigned directly; it is always derived from the orientation through
        /// UpdateGridLinesVisibility.
        /// </summary>
        private GridLineVisibility majorLinesVisibility;

        private ChartPalette palette;

        private List<ChartPalette> palettes;

        private AxisLabelFitMode labelFitMode;



        public MdMultiBarChartViewModel()
        {
            // The defaults set below (labels enabled, gap 0.2, max 20000, step 5000, title
            // "Amount", empty format) match what the Cluster branch of ApplyAxisProperties sets,
            // so the starting state agrees with the starting mode.
            this.barCombineMode = ChartSeriesCombineMode.Cluster;
            // Set through the property on purpose: the field starts as Horizontal, its default
            // enum value, so the change to Vertical passes the inequality check and
            // UpdateGridLinesVisibility sets MajorLinesVisibility to Y.
            this.ChartOrientation = Orientation.Vertical;
            this.isShowLabelsEnabled = true;
            this.GapLength = 0.2;
            this.AxisMaxValue = 20000;
            this.AxisStep = 5000;
            this.axisTitleHorizontal = "Quarter";
            this.axisTitleVertical = "Amount";
            this.axisLabelFormat = "";
            this.labelFitMode = AxisLabelFitMode.Rotate;
            this.WireCommands();
            // The order in which palettes are added here is the order in which they are offered.
            this.palettes = new List<ChartPalette>();
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Arctic);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Autumn);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Cold);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Flower);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Forest);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Grayscale);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Ground);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Lilac);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Natural);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Pastel);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Rainbow);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Spring);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Summer);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Warm);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Windows8);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Office2013);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Office2016);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Material);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.VisualStudio2013);
            this.palettes.Add(Telerik.Windows.Controls.ChartView.ChartPalettes.Green);
            // Windows8 is the fifteenth entry (index 14) in the list built above.
            this.Palette = Telerik.Windows.Controls.ChartView.ChartPalettes.Windows8;
            // palettes already refers to this same list, so the reference comparison in the setter
            // finds no change and no notification is raised.
            this.Palettes = palettes;
            
        }
        /// <summary>
        /// The setter raises its own notification first, then ApplyMultiProperties and
        /// ApplyAxisProperties. Each property those two methods change raises its own notification.
        /// </summary>
        public ChartSeriesCombineMode BarCombineMode
        {
            get
            {
                return this.barCombineMode;
            }
            set
            {
                if (this.barCombineMode != value)
                {
                    this.barCombineMode = value;
                    this.OnPropertyChanged("BarCombineMode");
                    ApplyMultiProperties(this.barCombineMode);
                    ApplyAxisProperties(this.barCombineMode);
                }
            }
        }

        public bool ShowLabels
        {
            get
            {
                return this.showLabels;
            }
            set
            {
                if (this.showLabels != value)
                {
                    this.showLabels = value;
                    this.OnPropertyChanged("ShowLabels");
                }
            }
        }
        /// <summary>
        /// Defaults to Rotate from the constructor; no other code here changes it.
        /// </summary>
        public AxisLabelFitMode LabelFitMode
        {
            get
            {
                return this.labelFitMode;
            }
            set
            {
                if (this.labelFitMode != value)
                {
                    this.labelFitMode = value;
                    this.OnPropertyChanged("LabelFitMode");
                }
            }
        }


        public bool IsShowLabelsEnabled
        {
            get
            {
                return this.isShowLabelsEnabled;
            }
            set
            {
                if (this.isShowLabelsEnabled != value)
                {
                    this.isShowLabelsEnabled = value;
                    this.OnPropertyChanged("IsShowLabelsEnabled");
                }
            }
        }

        public Orientation ChartOrientation
        {
            get
            {
                return this.chartOrientation;
            }
            set
            {
                if (this.chartOrientation != value)
                {
                    this.chartOrientation = value;
                    this.OnPropertyChanged("ChartOrientation");
                    UpdateGridLinesVisibility(this.chartOrientation);
                }
            }
        }

        public double GapLength
        {
            get
            {
                return this.gapLength;
            }
            set
            {
                if (this.gapLength != value)
                {
                    this.gapLength = value;
                    this.OnPropertyChanged("GapLength");
                }
            }
        }

        public double AxisMaxValue
        {
            get
            {
                return this.axisMaxValue;
            }
            set
            {
                if (this.axisMaxValue != value)
                {
                    this.axisMaxValue = value;
                    this.OnPropertyChanged("AxisMaxValue");
                }
            }
        }

        public double AxisStep
        {
            get
            {
                return this.axisStep;
            }
            set
            {
                if (this.axisStep != value)
                {
                    this.axisStep = value;
                    this.OnPropertyChanged("AxisStep");
                }
            }
        }

        public string AxisTitleHorizontal
        {
            get
            {
                return this.axisTitleHorizontal;
            }
            set
            {
                if (this.axisTitleHorizontal != value)
                {
                    this.axisTitleHorizontal = value;
                    this.OnPropertyChanged("AxisTitleHorizontal");
                }
            }
        }
        /// <summary>
        /// The property name is spelled AxisTitleVerical, and its notification uses that same
        /// string. Bindings and any rename must keep the two in step.
        /// </summary>
        public string AxisTitleVerical
        {
            get
            {
                return this.axisTitleVertical;
            }
            set
            {
                if (this.axisTitleVertical != value)
                {
                    this.axisTitleVertical = value;
                    this.OnPropertyChanged("AxisTitleVerical");
                }
            }
        }

        public string AxisLabelFormat
        {
            get
            {
                return this.axisLabelFormat;
            }
            set
            {
                if (this.axisLabelFormat != value)
                {
                    this.axisLabelFormat = value;
                    this.OnPropertyChanged("AxisLabelFormat");
                }
            }
        }

        public GridLineVisibility MajorLinesVisibility
        {
            get
            {
                return this.majorLinesVisibility;
            }
            set
            {
                if (this.majorLinesVisibility != value)
                {
                    this.majorLinesVisibility = value;
                    this.OnPropertyChanged("MajorLinesVisibility");
                }
            }
        }
        public ChartPalette Palette
        {
            get
            {
                return this.palette;
            }
            set
            {
                if (this.palette != value)
                {
                    this.palette = value;
                    this.OnPropertyChanged("Palette");
                }
            }
        }

        /// <summary>
        /// Changes are detected by reference only, so adding to or removing from the existing list
        /// raises no notification.
        /// </summary>
        public List<ChartPalette> Palettes
        {
            get
            {
                return this.palettes;
            }
            set
            {
                if (this.palettes != value)
                {
                    this.palettes = value;
                    this.OnPropertyChanged(nameof(Palettes));
                }
            }
        }
        #region private Methods
               
        /// <summary>
        /// This is a partial method, so the call in the constructor has an effect only if another
        /// declaration of this partial class implements it.
        /// </summary>
        partial void WireCommands();

        /// <summary>
        /// Horizontal maps to X. Every other orientation, which is only Vertical, maps to Y.
        /// </summary>
        void UpdateGridLinesVisibility(Orientation o)
        {
            this.MajorLinesVisibility = o == Orientation.Horizontal ? GridLineVisibility.X : GridLineVisibility.Y;
        }

        /// <summary>
        /// Labels are switched off on every mode change, even when returning to Cluster. In the
        /// stacked modes the toggle is also disabled, so labels cannot be turned back on there.
        /// </summary>
        void ApplyMultiProperties(ChartSeriesCombineMode barCombineMode)
        {
            this.ShowLabels = false;
            this.IsShowLabelsEnabled = barCombineMode == ChartSeriesCombineMode.Cluster;
        }
        /// <summary>
        /// The modes are checked one after another and each branch returns early. A combine mode
        /// other than these three leaves the axis settings as they were.
        /// </summary>
        void ApplyAxisProperties(ChartSeriesCombineMode barCombineMode)
        {
            if (barCombineMode == ChartSeriesCombineMode.Stack100)
            {
                // Both stacked modes use a gap of 0.5, compared with 0.2 for Cluster.
                this.GapLength = 0.5;
                this.AxisMaxValue = 100;
                this.AxisStep = 25;
                // The percent-stacked axis runs from 0 to 100, so the title and the format change
                // to show values as percentages.
                this.AxisTitleVerical = "%";
                this.AxisLabelFormat = "{0:.#}%";
                return;
            }
            if (barCombineMode == ChartSeriesCombineMode.Stack)
            {
                this.GapLength = 0.5;
                this.AxisMaxValue = 70000;
                // 16500 does not divide 70000 evenly; the largest multiple below the maximum is
                // 66000.
                this.AxisStep = 16500;
                this.AxisTitleVerical = "Amount";
                this.AxisLabelFormat = "";
                return;
            }
            if (barCombineMode == ChartSeriesCombineMode.Cluster)
            {
                this.GapLength = 0.2;
                this.AxisMaxValue = 20000;
                this.AxisStep = 5000;
                this.AxisTitleVerical = "Amount";
                this.AxisLabelFormat = "";
                return;
            }
        }
        #endregion
    }
}
