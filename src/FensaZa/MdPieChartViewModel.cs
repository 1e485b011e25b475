using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using Telerik.Charting;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace FensaZa
{
   public class MdPieChartViewModel : ViewModelBase
   {
      #region Fields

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

      [MethodImpl(MethodImplOptions.NoInlining)]
      public MdPieChartViewModel()
      {
         this.axisMaxValue = 20000.0;
         this.IsShowLabelsEnabled = true;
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.barCombineMode;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
            if (this.barCombineMode != value)
            {
               this.barCombineMode = value;
               this.OnPropertyChanged("BarCombineMode");
               this.SetPileSettings(this.barCombineMode);
               this.SetChartSetting(this.barCombineMode);
            }
         }
      }

      public bool ShowLabels
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.showLabels;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.isShowLabelsEnabled;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.chartOrientation;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
            if (this.chartOrientation != value)
            {
               this.chartOrientation = value;
               this.OnPropertyChanged("ChartOrientation");
               this.SetDefaultSettingsOfAxises(this.chartOrientation);
            }
         }
      }

      public double GapLength
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.gapLength;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.axisMaxValue;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.axisStep;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.axisTitleHorizontal;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.axisTitleVertical;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.axisLabelFormat;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.majorLinesVisibility;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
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
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.palette;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
            if (!ReferenceEquals(this.palette, value))
            {
               this.palette = value;
               this.OnPropertyChanged("Palette");
            }
         }
      }

      public List<ChartPalette> Palettes
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.palettes;
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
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
      [MethodImpl(MethodImplOptions.NoInlining)]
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

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void SetDefaultSettingsOfAxises(Orientation orientation)
      {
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

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void SetPileSettings(ChartSeriesCombineMode barChartCombineMode)
      {
         this.ShowLabels = false;
         this.IsShowLabelsEnabled = barChartCombineMode == ChartSeriesCombineMode.Cluster;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void SetChartSetting(ChartSeriesCombineMode barChartCombineMode)
      {
         switch (barChartCombineMode)
         {
            case ChartSeriesCombineMode.Cluster:
               this.AxisMaxValue = 20000.0;
               this.AxisStep = 5000.0;
               this.AxisLabelFormat = "{0}";
               this.GapLength = 0.2;
               this.AxisTitleVerical = "Population";
               break;
            case ChartSeriesCombineMode.Stack:
               this.AxisMaxValue = 70000.0;
               this.AxisStep = 16500.0;
               this.AxisLabelFormat = "{0}";
               this.GapLength = 0.5;
               this.AxisTitleVerical = "Population";
               break;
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
