// Stand-in for the host's interactive generator changed data kinds (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public enum VPropertyType
    {
        MessagePropertyChange,
        A429CANMessage
    }
}
