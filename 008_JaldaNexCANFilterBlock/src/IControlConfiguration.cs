/*
 * Serializable control settings made up of the control's type and its column configuration list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface IControlConfiguration : ISerializable
    {
        ControlType Type { get; }

        List<IConfiguredColumn> ColumnConfig { get; }
    }
}
