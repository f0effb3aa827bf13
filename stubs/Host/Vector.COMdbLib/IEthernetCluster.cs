// Stand-in for the host's Ethernet cluster (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Ethernet cluster
    /// </summary>
    public interface IEthernetCluster
    {
        System.Collections.Generic.IEnumerable<IEthernetNode> EthernetNodes { get; }
    }
}
