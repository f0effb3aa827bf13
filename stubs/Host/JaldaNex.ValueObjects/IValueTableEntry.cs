// Stand-in for one entry of the host's value table (namespace JaldaNex.ValueObjects).

namespace JaldaNex.ValueObjects
{
    public interface IValueTableEntry
    {
        long Value { get; }

        string Description { get; }
    }
}
