// Stand-in for the database library's Ethernet node of a service model (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IEthernetNode
    {
        System.Collections.Generic.IEnumerable<IApplicationEndPoint> ApplicationEndPoints { get; }
    }
}
