// Stand-in for the host's value table of a symbol (namespace JaldaNex.ValueObjects).
using System.Collections.Generic;

namespace JaldaNex.ValueObjects
{
    public interface IValueTable
    {
        IList<IValueTableEntry> GetEntries();

        string GetDescription(long value);

        long GetMaxValue();
    }
}
