// Stand-in for the host's interactive generator data change command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IDataChange : ICommand
    {
        VPropertyType PropertyType { get; }
    }
}
