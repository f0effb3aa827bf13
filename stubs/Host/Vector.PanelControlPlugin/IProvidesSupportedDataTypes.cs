// Stand-in for the host's panel control plugin SDK (namespace Vector.PanelControlPlugin): a plugin control that names
// the value types it supports.
namespace Vector.PanelControlPlugin
{
    public interface IProvidesSupportedDataTypes
    {
        ExchangeSymbolDataType SupportedDataTypes { get; }
    }
}
