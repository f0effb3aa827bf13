using System;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// This interface describes a data property of filter events.
    /// </summary>
    internal interface IFilterProperty
    {
        /// <summary> Group of the property/parameter. </summary>
        String Group { get; }

        /// <summary> Name of the event data item. </summary>
        String Name { get; }

        /// <summary> Type of the event data item. </summary>
        FilterColType Type { get; }

        /// <summary> Read-only access indicator. </summary>
        Boolean ReadOnly { get; }

        /// <summary>
        /// Data value of this item.
        /// </summary>
        string Value { get; set; }
    }
}
