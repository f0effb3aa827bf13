/*
 * Event filter contract whose enablement is an ActivationFlagPresenter, alongside the PassFilter
 * and BlockFilter operation modes.
 */
using System.Runtime.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface IConfiguredEventFilter : IConfiguredFilter, ISerializable
    {
        ActivationFlagPresenter Enabled { get; set; }

        string Name { get; }
    }

    internal enum OperationMode
    {
        PassFilter,
        BlockFilter
    }
}
