// Stand-in for the host's serialization targets (namespace JaldaNex): where serialized data goes.
namespace JaldaNex
{
    public enum SerializationTarget
    {
        File,
        IntraProcessCopyPaste
    }
}
