// Stand-in for the host's Interactive Generator command kinds (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// What a runtime command asks the Interactive Generator block to do.
    /// </summary>
    public enum VCommandType
    {
        COMMAND_GENERAL_WRITE = 0,
        COMMAND_CHANGE_DATA = 1,
        COMMAND_REMOVE_DATA = 2,
        COMMAND_TRIGGER_MESSAGE = 3,
    }
}
