// Stand-in for the database library's event of a service interface (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IEthernetEvent
    {
        IServiceParameters InputParameters { get; }
    }
}
