// Stand-in for the host's Interactive Generator property value (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// One numbered property of a message.
    /// </summary>
    public interface IPropertyValue
    {
        uint Key { get; }

        long Value { get; }
    }
}
