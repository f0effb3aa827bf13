using System.Collections.Generic;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The elements of a switch/value control, in order.
    /// </summary>
    [TypeConverter(typeof(JaldaNex.Panels.Design.ValueRangeCollectionConverter))]
    public class ValueRangeCollection : List<ValueRange>
    {
    }
}
