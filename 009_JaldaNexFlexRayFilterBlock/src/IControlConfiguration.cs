namespace JaldaNex.FlexRay.FilterBlock
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A interface for serializeable arguments.
    /// </summary>
    internal interface IControlConfiguration : ISerializable
    {
        /// <summary>
        /// Gets a value which indicates the type of configuration.
        /// </summary>
        ControlType Type { get; }
    }
}
