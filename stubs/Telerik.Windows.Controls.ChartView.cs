// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.ChartView): only what FensaZa uses. Nothing draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telerik.Charting;

namespace Telerik.Windows.Controls.ChartView
{
    public abstract class ChartSeries : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        public bool ShowLabels { get; set; }

        public Collection<ChartSeriesLabelDefinition> LabelDefinitions { get; } = new Collection<ChartSeriesLabelDefinition>();

        public SeriesLegendSettings LegendSettings { get; set; }

        /// <summary>
        /// Nothing is drawn here, so there is no palette to apply again.
        /// </summary>
        public void InvalidatePalette()
        {
        }
    }

    public abstract class CategoricalSeries : ChartSeries
    {
        public static readonly DependencyProperty CombineModeProperty = DependencyProperty.Register(
            "CombineMode", typeof(ChartSeriesCombineMode), typeof(CategoricalSeries));

        public PropertyNameDataPointBinding CategoryBinding { get; set; }

        public PropertyNameDataPointBinding ValueBinding { get; set; }
    }

    public class BarSeries : CategoricalSeries
    {
        public DataTemplate PointTemplate { get; set; }
    }

    public class PieSeries : ChartSeries
    {
        public PropertyNameDataPointBinding ValueBinding { get; set; }

        public Style DefaultSliceStyle { get; set; }
    }

    public abstract class CartesianAxis : FrameworkElement
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            nameof(Title), typeof(string), typeof(CartesianAxis));

        public string Title
        {
            get => (string)this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }
    }

    public class CategoricalAxis : CartesianAxis
    {
        public static readonly DependencyProperty LabelFitModeProperty = DependencyProperty.Register(
            nameof(LabelFitMode), typeof(AxisLabelFitMode), typeof(CategoricalAxis));

        public static readonly DependencyProperty GapLengthProperty = DependencyProperty.Register(
            nameof(GapLength), typeof(double), typeof(CategoricalAxis));

        public AxisLabelFitMode LabelFitMode
        {
            get => (AxisLabelFitMode)this.GetValue(LabelFitModeProperty);
            set => this.SetValue(LabelFitModeProperty, value);
        }

        public double GapLength
        {
            get => (double)this.GetValue(GapLengthProperty);
            set => this.SetValue(GapLengthProperty, value);
        }
    }

    public class LinearAxis : CartesianAxis
    {
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(double), typeof(LinearAxis));

        public static readonly DependencyProperty MajorStepProperty = DependencyProperty.Register(
            nameof(MajorStep), typeof(double), typeof(LinearAxis));

        public static readonly DependencyProperty LabelFormatProperty = DependencyProperty.Register(
            nameof(LabelFormat), typeof(string), typeof(LinearAxis));

        public double Maximum
        {
            get => (double)this.GetValue(MaximumProperty);
            set => this.SetValue(MaximumProperty, value);
        }

        public double MajorStep
        {
            get => (double)this.GetValue(MajorStepProperty);
            set => this.SetValue(MajorStepProperty, value);
        }

        public string LabelFormat
        {
            get => (string)this.GetValue(LabelFormatProperty);
            set => this.SetValue(LabelFormatProperty, value);
        }
    }

    public enum GridLineVisibility
    {
        X,
        Y
    }

    public class CartesianChartGrid : FrameworkElement
    {
        public static readonly DependencyProperty MajorLinesVisibilityProperty = DependencyProperty.Register(
            nameof(MajorLinesVisibility), typeof(GridLineVisibility), typeof(CartesianChartGrid));

        public GridLineVisibility MajorLinesVisibility
        {
            get => (GridLineVisibility)this.GetValue(MajorLinesVisibilityProperty);
            set => this.SetValue(MajorLinesVisibilityProperty, value);
        }
    }

    public class PaletteEntry
    {
        public PaletteEntry(Brush fill)
        {
            this.Fill = fill;
        }

        public Brush Fill { get; }
    }

    public class ChartPalette
    {
        public ChartPalette(params Brush[] fills)
        {
            this.GlobalEntries = fills.Select(fill => new PaletteEntry(fill)).ToList();
        }

        public List<PaletteEntry> GlobalEntries { get; }
    }

    /// <summary>
    /// The palettes by name, each with a few brushes of this stand-in's own choosing.
    /// </summary>
    public static class ChartPalettes
    {
        public static ChartPalette Arctic { get; } = new ChartPalette(Brushes.SteelBlue, Brushes.LightSkyBlue, Brushes.LightCyan, Brushes.SlateGray);
        public static ChartPalette Autumn { get; } = new ChartPalette(Brushes.DarkOrange, Brushes.Firebrick, Brushes.Goldenrod, Brushes.SaddleBrown);
        public static ChartPalette Cold { get; } = new ChartPalette(Brushes.RoyalBlue, Brushes.CadetBlue, Brushes.PowderBlue, Brushes.MidnightBlue);
        public static ChartPalette Flower { get; } = new ChartPalette(Brushes.HotPink, Brushes.Orchid, Brushes.Gold, Brushes.MediumPurple);
        public static ChartPalette Forest { get; } = new ChartPalette(Brushes.ForestGreen, Brushes.DarkOliveGreen, Brushes.Sienna, Brushes.YellowGreen);
        public static ChartPalette Grayscale { get; } = new ChartPalette(Brushes.DimGray, Brushes.Gray, Brushes.DarkGray, Brushes.Silver);
        public static ChartPalette Ground { get; } = new ChartPalette(Brushes.Peru, Brushes.Tan, Brushes.Sienna, Brushes.DarkKhaki);
        public static ChartPalette Lilac { get; } = new ChartPalette(Brushes.MediumPurple, Brushes.Plum, Brushes.Thistle, Brushes.DarkOrchid);
        public static ChartPalette Natural { get; } = new ChartPalette(Brushes.OliveDrab, Brushes.BurlyWood, Brushes.SeaGreen, Brushes.Wheat);
        public static ChartPalette Pastel { get; } = new ChartPalette(Brushes.LightPink, Brushes.LightBlue, Brushes.PaleGreen, Brushes.LemonChiffon);
        public static ChartPalette Rainbow { get; } = new ChartPalette(Brushes.Red, Brushes.Orange, Brushes.Yellow, Brushes.Green, Brushes.Blue, Brushes.Violet);
        public static ChartPalette Spring { get; } = new ChartPalette(Brushes.LawnGreen, Brushes.Pink, Brushes.LightYellow, Brushes.Aquamarine);
        public static ChartPalette Summer { get; } = new ChartPalette(Brushes.Gold, Brushes.DeepSkyBlue, Brushes.Coral, Brushes.LimeGreen);
        public static ChartPalette Warm { get; } = new ChartPalette(Brushes.OrangeRed, Brushes.Tomato, Brushes.Orange, Brushes.Crimson);
        public static ChartPalette Windows8 { get; } = new ChartPalette(Brushes.DodgerBlue, Brushes.MediumSeaGreen, Brushes.DarkOrange, Brushes.MediumVioletRed);
        public static ChartPalette Office2013 { get; } = new ChartPalette(Brushes.CornflowerBlue, Brushes.Chocolate, Brushes.DarkGray, Brushes.Goldenrod);
        public static ChartPalette Office2016 { get; } = new ChartPalette(Brushes.SteelBlue, Brushes.IndianRed, Brushes.OliveDrab, Brushes.SlateBlue);
        public static ChartPalette Material { get; } = new ChartPalette(Brushes.Teal, Brushes.Indigo, Brushes.DeepPink, Brushes.Orange);
        public static ChartPalette VisualStudio2013 { get; } = new ChartPalette(Brushes.DarkViolet, Brushes.DodgerBlue, Brushes.SeaGreen, Brushes.Gray);
        public static ChartPalette Green { get; } = new ChartPalette(Brushes.DarkGreen, Brushes.SeaGreen, Brushes.MediumSeaGreen, Brushes.LightGreen);
    }

    [TypeConverter(typeof(PropertyNameDataPointBindingConverter))]
    public class PropertyNameDataPointBinding
    {
        public PropertyNameDataPointBinding(string propertyName)
        {
            this.PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }

    /// <summary>
    /// Lets XAML name the property as a plain string, as in CategoryBinding="RepresentativeName".
    /// </summary>
    public class PropertyNameDataPointBindingConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value is string propertyName ? new PropertyNameDataPointBinding(propertyName) : base.ConvertFrom(context, culture, value);
        }
    }

    public class ChartSeriesLabelDefinition
    {
        public string Format { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }
    }

    public class SeriesLegendSettings : DependencyObject
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(SeriesLegendSettings));
    }
}
