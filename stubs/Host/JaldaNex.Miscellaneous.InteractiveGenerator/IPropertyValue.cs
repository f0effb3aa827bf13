// Stand-in for the host's interactive generator message property value (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IPropertyValue
    {
        uint Key { get; }

        long Value { get; }
    }
}
