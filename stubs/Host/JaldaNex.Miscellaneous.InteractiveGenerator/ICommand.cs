// Stand-in for the host's Interactive Generator runtime command (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// A command for the Interactive Generator block: what to do with which entry.
    /// </summary>
    public interface ICommand
    {
        VCommandType CommandType { get; }

        uint ItemID { get; }

        bool IsItemActive { get; }
    }
}
