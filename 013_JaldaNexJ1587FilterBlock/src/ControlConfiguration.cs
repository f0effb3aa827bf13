using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Type of a filter control.
    /// </summary>
    internal enum ControlType
    {
        /// <summary>
        /// The explicit values let the type be stored as a stable number in serialized
        /// configurations.
        /// </summary>
        ParameterControl = 0,
        NodeControl = 1,
    }

    /// <summary>
    /// Defines what is required from a filter control configuration.
    /// </summary>
    internal interface IControlConfiguration : ISerializable
    {
        /// <summary> Returns the type of the filter control. </summary>
        ControlType Type { get; }

        /// <summary>
        /// List of column configurations. Each IConfiguredColumn stores one column configuration.
        /// </summary>
        List<IConfiguredColumn> ColumnConfig { get; }
    }
}
