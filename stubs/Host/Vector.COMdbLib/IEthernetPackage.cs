// Stand-in for the database library's package of a service interface (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IEthernetPackage
    {
        string FullPath { get; }
    }
}
