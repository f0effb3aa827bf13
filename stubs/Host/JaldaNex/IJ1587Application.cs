// Stand-in for the host's J1587 services of the application object (namespace JaldaNex): creates a J1587 filter
// block's hook and names J1708 nodes.
namespace JaldaNex
{
    public interface IJ1587Application
    {
        IJ1587FilterBlockHook CreateJ1587FilterBlockHook(object filterBlock);

        /// <summary>
        /// The J1708 node names of the configuration's databases, by channel and address.
        /// </summary>
        INetworkDictionary J1708NetworkDictionary { get; }
    }
}
