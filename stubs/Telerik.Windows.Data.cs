// Stand-in for Telerik UI for WPF (Telerik.Windows.Data): FensaZa imports the namespace and calls nothing in it,
// and C# has no empty namespace, so it holds this one type.
namespace Telerik.Windows.Data
{
    internal static class NamespaceMarker
    {
    }
}
