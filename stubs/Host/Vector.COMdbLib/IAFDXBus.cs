// Stand-in for the database library's AFDX bus (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IAFDXBus
    {
        string Name { get; }
    }
}
