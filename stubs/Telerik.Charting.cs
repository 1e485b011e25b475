// Stand-in for Telerik UI for WPF (Telerik.Charting): only what FensaZa uses.
namespace Telerik.Charting
{
    public enum ChartSeriesCombineMode
    {
        Cluster,
        Stack,
        Stack100
    }

    public enum AxisLabelFitMode
    {
        Rotate
    }
}
