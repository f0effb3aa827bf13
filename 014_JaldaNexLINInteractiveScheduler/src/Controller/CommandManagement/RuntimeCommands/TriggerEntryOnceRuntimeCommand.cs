using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.RuntimeCommands
{
    /// <summary>
    /// Class represents a runtime command which is used for trigger (send)
    /// an LIN message.
    /// </summary>
    internal class TriggerEntryOnceRuntimeCommand : RuntimeCommand
    {
        /// <summary>
        /// Overridden so the execution mechanism can tell this command apart by type rather than by
        /// class.
        /// </summary>
        public override VCommandType CommandType
        {
            get
            {
                return VCommandType.COMMAND_TRIGGER_MESSAGE;
            }
        }

        /// <summary>
        /// The entry's ID is cast to uint and the entry is marked active; no payload or properties
        /// are carried.
        /// </summary>
        public TriggerEntryOnceRuntimeCommand(IRuntimeConfigurationEntry entry)
            : base((uint)entry.ID)
        {
        }
    }
}
