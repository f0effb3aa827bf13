// Stand-in for the host's Interactive Generator property kinds (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// Which part of a message a change command carries.
    /// </summary>
    public enum VPropertyType
    {
        PROPERTY_TYPE_MESSAGE_PAYLOAD = 0,
        PROPERTY_TYPE_MESSAGE_PROPERTY = 1,
        MessagePropertyChange = PROPERTY_TYPE_MESSAGE_PROPERTY,
        A429CANMessage = 10,
    }
}
