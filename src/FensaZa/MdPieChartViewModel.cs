/*
 * View-model state behind a Telerik chart, exposing axis range, step, label format, titles, gap
 * length, grid lines and palette choices for binding. Each public setter stores a changed value
 * and passes the property name to OnPropertyChanged. Changing BarCombineMode resets label state
 * and loads a matching set of axis values through the other setters. Changing ChartOrientation
 * picks the major grid lines the same way.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Telerik.Charting;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace FensaZa
{
   public class MdPieChartViewModel : ViewModelBase
   {
      #region Fields

      /// <summary>
      /// Setting this through BarCombineMode drives the axis and label presets below.
      /// </summary>
      private ChartSeriesCombineMode barCombineMode;
      private Orientation chartOrientation;
      private bool isShowLabelsEnabled;
      private bool showLabels;
      private double gapLength;
      private double axisMaxValue;
      private double axisStep;
      private string axisTitleHorizontal;
      private string axisTitleVertical;
      private string axisLabelFormat;
      private GridLineVisibility majorLinesVisibility;
      private ChartPalette palette;
      private List<ChartPalette> palettes;

      #endregion

      #region Constructors and Destructors

      /// <summary>
      /// Most fields are set directly, so no change notice is raised for them here.
      /// IsShowLabelsEnabled and the palette members go through their setters instead.
      /// </summary>
      public MdPieChartViewModel()
      {
         this.axisMaxValue = 20000.0;
         this.IsShowLabelsEnabled = true;
         // Fills Palettes and selects the default Palette through their setters.
         this.InitializeCollections();
         this.majorLinesVisibility = GridLineVisibility.X;
         this.axisLabelFormat = "{0}";
         this.gapLength = 0.2;
         this.barCombineMode = ChartSeriesCombineMode.Cluster;
         this.chartOrientation = Orientation.Vertical;

         this.axisStep = 5000.0;
         this.axisTitleHorizontal = "Population";
         this.axisTitleVertical = "Years";
      }

      #endregion

      #region Public Properties

      public ChartSeriesCombineMode BarCombineMode
      {
         get
         {
            return this.barCombineMode;
         }

         set
         {
            // The write happens only on a real change, so assigning the current mode runs neither
            // preset method.
            if (this.barCombineMode != value)
            {
               this.barCombineMode = value;
               this.OnPropertyChanged("BarCombineMode");
               // Labels are reset before the axis values change. Both calls read the field just
               // stored, not the old mode.
               this.ApplyMultiProperties(this.barCombineMode);
               this.ApplyAxisProperties(this.barCombineMode);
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
            // An unchanged value returns early and raises no notification.
            if (this.showLabels == value)
            {
               return;
            }

            this.showLabels = value;

            this.OnPropertyChanged("ShowLabels");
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
               // Grid lines follow the new orientation after its own notification has been raised.
               this.UpdateGridLinesVisibility(this.chartOrientation);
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
            // The comparison uses double equality, so NaN never matches itself and always counts
            // as a change.
            if (this.gapLength == value)
            {
               return;
            }

            this.gapLength = value;

            this.OnPropertyChanged("GapLength");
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
            // For example, with the Cluster preset's maximum of 20000 and step of 5000, the axis
            // has four intervals.
            if (this.axisStep == value)
            {
               return;
            }

            this.axisStep = value;
            this.OnPropertyChanged("AxisStep");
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

      public string AxisTitleVerical
      {
         get
         {
            return this.axisTitleVertical;
         }

         set
         {
            // Preset changes pass through here too, so only a title that actually differs raises
            // AxisTitleVerical.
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
            // The check is by identity, so a different palette object with the same colours still
            // counts as a change.
            if (!ReferenceEquals(this.palette, value))
            {
               this.palette = value;
               this.OnPropertyChanged("Palette");
            }
         }
      }

      public List<ChartPalette> Palettes
      {
         get
         {
            return this.palettes;
         }

         set
         {
            if (!ReferenceEquals(this.palettes, value))
            {
               this.palettes = value;
               this.OnPropertyChanged("Palettes");
            }
         }
      }

      #endregion

      #region Methods
      /// <summary>
      /// Builds a fresh list of twenty built-in palettes and assigns it through the Palettes
      /// setter, then selects one entry as the starting Palette.
      /// </summary>
      private void InitializeCollections()
      {
         List<ChartPalette> list = new List<ChartPalette>();
         list.Add(ChartPalettes.Material);
         list.Add(ChartPalettes.Office2016);
         list.Add(ChartPalettes.Green);
         list.Add(ChartPalettes.VisualStudio2013);
         list.Add(ChartPalettes.Office2013);
         list.Add(ChartPalettes.Windows8);
         list.Add(ChartPalettes.Arctic);
         list.Add(ChartPalettes.Autumn);
         list.Add(ChartPalettes.Cold);
         list.Add(ChartPalettes.Flower);
         list.Add(ChartPalettes.Forest);
         list.Add(ChartPalettes.Grayscale);
         list.Add(ChartPalettes.Ground);
         list.Add(ChartPalettes.Lilac);
         list.Add(ChartPalettes.Natural);
         list.Add(ChartPalettes.Pastel);
         list.Add(ChartPalettes.Rainbow);
         list.Add(ChartPalettes.Spring);
         list.Add(ChartPalettes.Summer);
         list.Add(ChartPalettes.Warm);
         this.Palettes = list;

         this.Palette = ChartPalettes.Windows8;
      }

      private void UpdateGridLinesVisibility(Orientation orientation)
      {
         // Only the two Orientation values are handled. Vertical maps to Y grid lines and
         // Horizontal maps to X.
         switch (orientation)
         {
            case Orientation.Vertical:
               this.MajorLinesVisibility = GridLineVisibility.Y;
               break;
            case Orientation.Horizontal:
               this.MajorLinesVisibility = GridLineVisibility.X;
               break;
         }
      }

      /// <summary>
      /// Runs on every combine-mode change, so labels are switched off even when moving back to
      /// Cluster. The option to show them stays enabled only in Cluster mode.
      /// </summary>
      private void ApplyMultiProperties(ChartSeriesCombineMode barChartCombineMode)
      {
         this.ShowLabels = false;
         this.IsShowLabelsEnabled = barChartCombineMode == ChartSeriesCombineMode.Cluster;
      }

      private void ApplyAxisProperties(ChartSeriesCombineMode barChartCombineMode)
      {
         // Every assignment goes through a setter, so each changed value raises its own
         // notification. Any mode without a case leaves the axis settings as they are.
         switch (barChartCombineMode)
         {
            case ChartSeriesCombineMode.Cluster:
               this.AxisMaxValue = 20000.0;
               this.AxisStep = 5000.0;
               this.AxisLabelFormat = "{0}";
               this.GapLength = 0.2;
               this.AxisTitleVerical = "Population";
               break;
            // Stacked totals need a taller axis. A step of 16500 puts ticks at 0, 16500, 33000,
            // 49500 and 66000, leaving a shorter span up to 70000.
            case ChartSeriesCombineMode.Stack:
               this.AxisMaxValue = 70000.0;
               this.AxisStep = 16500.0;
               this.AxisLabelFormat = "{0}";
               this.GapLength = 0.5;
               this.AxisTitleVerical = "Population";
               break;
            // Stack100 values are fractions from 0 to 1. A step of 0.25 gives five ticks, and the
            // P0 format shows each one as a whole-number percentage, so 0.25 appears as 25
            // percent.
            case ChartSeriesCombineMode.Stack100:
               this.AxisMaxValue = 1.0;
               this.AxisStep = 0.25;
               this.GapLength = 0.5;
               this.AxisTitleVerical = "Percentage";
               this.AxisLabelFormat = "{0:P0}";
               break;
         }
      }
      #endregion
   }
}
