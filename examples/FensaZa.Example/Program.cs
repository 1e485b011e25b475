using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.ChartView;

namespace FensaZa.Example
{
    /// <summary>
    /// Shows a sorted bar chart and a pie of the same sales in one window, and exports the bar chart to bars.png.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var barChart = new MdSingleBarChartControl();
            barChart.Data = Sales();
            barChart.Palette = ChartPalettes.Windows8;
            barChart.Sort(true);

            var pieChart = new MdPieChartControl(Sales(), ChartPalettes.Material, new ChartProp());

            var panel = new UniformGrid { Columns = 2 };
            panel.Children.Add(barChart);
            panel.Children.Add(pieChart);

            var window = new Window { Title = "FensaZa", Width = 900, Height = 450, Content = panel };
            window.ContentRendered += (sender, e) => barChart.ExportToPng("bars.png");
            new Application().Run(window);
        }

        private static List<BaseData> Sales()
        {
            return new List<BaseData>
            {
                new BaseData("North", 120, null),
                new BaseData("South", 310, null),
                new BaseData("East", 75, null),
                new BaseData("West", 205, null)
            };
        }
    }
}
