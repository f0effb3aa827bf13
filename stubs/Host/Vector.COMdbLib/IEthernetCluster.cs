// Stand-in for the database library's Ethernet cluster (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IEthernetCluster
    {
        string Name { get; }

        System.Collections.Generic.IEnumerable<IEthernetNode> EthernetNodes { get; }
    }
}
