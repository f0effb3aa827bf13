// Stand-in for the host's interactive generator runtime command kinds (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public enum VCommandType
    {
        AddMessage,
        ChangePropertyOfMessage,
        ChangeSignalGeneratorState,
        CreateSignalGenerator,
        DataChange,
        DeleteSignalGenerator,
        ItemRemoval,
        RemoveAllTriggers,
        TriggerCyclic,
        TriggerNow,
        TriggerOnKey
    }
}
