// Stand-in for the database library's multiplexor value range (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IMultiplexorValueRange
    {
        string SubFrameName { get; }

        uint LowerBound { get; }

        uint UpperBound { get; }
    }
}
