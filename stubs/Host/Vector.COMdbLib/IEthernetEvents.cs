// Stand-in for the database library's events of a service interface (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IEthernetEvents
    {
        IEthernetEvent GetEventByName(string name);
    }
}
