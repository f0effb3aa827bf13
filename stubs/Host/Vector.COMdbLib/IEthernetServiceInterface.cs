// Stand-in for the host's Ethernet service interface (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Ethernet service interface
    /// </summary>
    public interface IEthernetServiceInterface
    {
        string Name { get; }

        IEthernetPackage EthernetPackage { get; }

        IEthernetFields Fields { get; }

        IEthernetEvents Events { get; }
    }
}
