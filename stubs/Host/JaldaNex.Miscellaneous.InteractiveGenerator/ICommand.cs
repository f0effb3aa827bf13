// Stand-in for the host's interactive generator runtime command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface ICommand
    {
        VCommandType CommandType { get; }

        uint ItemID { get; }

        bool IsItemActive { get; }
    }
}
