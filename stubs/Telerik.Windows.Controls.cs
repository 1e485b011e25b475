// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls): only what FensaZa uses. It draws nothing;
// the charts hand their DataContext on to their series, axes and grid, so that the bindings of FensaZa's XAML resolve.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Telerik.Windows.Controls.ChartView;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ChartView")]

namespace Telerik.Windows.Controls
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [ContentProperty("Series")]
    public abstract class RadChartBase : Control
    {
        protected RadChartBase()
        {
            this.Series = new ObservableCollection<ChartSeries>();
            this.Series.CollectionChanged += this.OnSeriesChanged;
        }

        public ObservableCollection<ChartSeries> Series { get; }

        protected static void OnPartChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadChartBase)d).Adopt(e.NewValue as FrameworkElement);
        }

        protected virtual void OnSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (FrameworkElement series in e.NewItems ?? new FrameworkElement[0])
            {
                this.Adopt(series);
            }
        }

        private void Adopt(FrameworkElement part)
        {
            part?.SetBinding(DataContextProperty, new Binding(nameof(this.DataContext)) { Source = this });
        }
    }

    public class RadCartesianChart : RadChartBase
    {
        public static readonly DependencyProperty HorizontalAxisProperty = DependencyProperty.Register(
            nameof(HorizontalAxis), typeof(CartesianAxis), typeof(RadCartesianChart), new PropertyMetadata(OnPartChanged));

        public static readonly DependencyProperty VerticalAxisProperty = DependencyProperty.Register(
            nameof(VerticalAxis), typeof(CartesianAxis), typeof(RadCartesianChart), new PropertyMetadata(OnPartChanged));

        public static readonly DependencyProperty GridProperty = DependencyProperty.Register(
            nameof(Grid), typeof(CartesianChartGrid), typeof(RadCartesianChart), new PropertyMetadata(OnPartChanged));

        public static readonly DependencyProperty PaletteProperty = DependencyProperty.Register(
            nameof(Palette), typeof(ChartPalette), typeof(RadCartesianChart));

        public CartesianAxis HorizontalAxis
        {
            get => (CartesianAxis)this.GetValue(HorizontalAxisProperty);
            set => this.SetValue(HorizontalAxisProperty, value);
        }

        public CartesianAxis VerticalAxis
        {
            get => (CartesianAxis)this.GetValue(VerticalAxisProperty);
            set => this.SetValue(VerticalAxisProperty, value);
        }

        public CartesianChartGrid Grid
        {
            get => (CartesianChartGrid)this.GetValue(GridProperty);
            set => this.SetValue(GridProperty, value);
        }

        public ChartPalette Palette
        {
            get => (ChartPalette)this.GetValue(PaletteProperty);
            set => this.SetValue(PaletteProperty, value);
        }

        /// <summary>
        /// The legend titles of the series, in their order.
        /// </summary>
        public ObservableCollection<object> LegendItems { get; } = new ObservableCollection<object>();

        protected override void OnSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.OnSeriesChanged(sender, e);
            this.LegendItems.Clear();
            foreach (ChartSeries series in this.Series)
            {
                if (series.LegendSettings != null)
                {
                    this.LegendItems.Add(series.LegendSettings.GetValue(SeriesLegendSettings.TitleProperty));
                }
            }
        }
    }

    public class RadPieChart : RadChartBase
    {
    }

    public class RadLegend : Control
    {
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
            nameof(Items), typeof(IEnumerable), typeof(RadLegend));

        public IEnumerable Items
        {
            get => (IEnumerable)this.GetValue(ItemsProperty);
            set => this.SetValue(ItemsProperty, value);
        }
    }
}
