// Stand-in for the host's dictionary of a network's node names (namespace JaldaNex).
namespace JaldaNex
{
    public interface INetworkDictionary
    {
        /// <summary>
        /// The display name of the node with the given address on the given channel; false when none is known.
        /// </summary>
        bool GetDisplayFullName(int channel, byte address, out string name);
    }
}
