// Stand-in for the database library's provided service instance of an application end point (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IEthernetProvidedServiceInstance
    {
        IEthernetServiceInterface ServiceInterface { get; }
    }
}
