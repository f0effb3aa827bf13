// Stand-in for the host's value table of a database object (namespace JaldaNex.ValueObjects).
namespace JaldaNex.ValueObjects
{
    /// <summary>
    /// value table of a database object
    /// </summary>
    public interface IValueTable
    {
        string GetDescription(int value);

        System.Collections.Generic.IEnumerable<IValueTableEntry> GetEntries();

        string GetDescription(long value);

        bool GetMaxValue(string description, out long value);
    }
}
