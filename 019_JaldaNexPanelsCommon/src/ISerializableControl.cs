namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Providing Serialize and Deserialize functionality
    /// </summary>
    public interface ISerializableControl
    {
        /// <summary>
        /// Both methods return a bool result and work on the same serialization component.
        /// </summary>
        bool Serialize(SerializationComponent serializationComponent);
        bool Deserialize(SerializationComponent serializationComponent);
    }
}
