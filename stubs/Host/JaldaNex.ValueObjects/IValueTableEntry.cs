// Stand-in for the host's entry (value range and text) of a value table (namespace JaldaNex.ValueObjects).
namespace JaldaNex.ValueObjects
{
    /// <summary>
    /// Entry (value range and text) of a value table.
    /// </summary>
    public interface IValueTableEntry
    {
        double MinValue { get; }

        double MaxValue { get; }

        string Description { get; }
    }
}
