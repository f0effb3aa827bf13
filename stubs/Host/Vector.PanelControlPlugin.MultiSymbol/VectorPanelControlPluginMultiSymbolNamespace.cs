// Stand-in for a host library namespace (namespace Vector.PanelControlPlugin.MultiSymbol); the parts import the namespace.
namespace Vector.PanelControlPlugin.MultiSymbol
{
    internal static class VectorPanelControlPluginMultiSymbolNamespace
    {
    }
}
