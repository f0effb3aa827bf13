// Stand-in for the database library's collection of multiplexor value ranges (namespace Vector.COMdbLib).
using System.Collections;

namespace Vector.COMdbLib
{
    public interface IMultiplexorValueRangeSet : IEnumerable
    {
        int Count { get; }

        IMultiplexorValueRange this[int index] { get; }
    }
}
