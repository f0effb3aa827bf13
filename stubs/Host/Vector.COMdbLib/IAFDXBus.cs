// Stand-in for the host's database library (namespace Vector.COMdbLib): a network kind a signal's network is tested for.
namespace Vector.COMdbLib
{
    public interface IAFDXBus
    {
    }
}
