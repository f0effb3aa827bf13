// Stand-in for the database library's application end point of an Ethernet node (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IApplicationEndPoint
    {
        System.Collections.Generic.IEnumerable<IEthernetProvidedServiceInstance> ProvidedServiceInstances { get; }
    }
}
