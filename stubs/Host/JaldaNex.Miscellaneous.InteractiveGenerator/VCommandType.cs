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
        AddMessage = 10,
        ChangePropertyOfMessage = 11,
        ChangeSignalGeneratorState = 12,
        CreateSignalGenerator = 13,
        DataChange = COMMAND_CHANGE_DATA,
        DeleteSignalGenerator = 14,
        ItemRemoval = COMMAND_REMOVE_DATA,
        RemoveAllTriggers = 15,
        TriggerCyclic = 16,
        TriggerNow = 17,
        TriggerOnKey = 18,
    }
}
