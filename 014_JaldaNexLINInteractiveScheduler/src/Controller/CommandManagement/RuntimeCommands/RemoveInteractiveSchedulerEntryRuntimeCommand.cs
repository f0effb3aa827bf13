using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.RuntimeCommands
{
    /// <summary>
    /// Represents an implementation of the command that is used
    /// to programatically remove an entry - LIN message.
    /// </summary>
    internal class RemoveInteractiveSchedulerEntryRuntimeCommand : RuntimeCommand, IDataRemoval
    {
        /// <summary>
        /// Removal is the only command that passes false for the active state, so the removed entry
        /// is reported as inactive.
        /// </summary>
        public override VCommandType CommandType
        {
            get
            {
                return VCommandType.COMMAND_REMOVE_DATA;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="RemoveInteractiveSchedulerEntryRuntimeCommand"/> class.
        /// </summary>
        /// <param name="entry">An entry which will be removed.</param>
        public RemoveInteractiveSchedulerEntryRuntimeCommand(IRuntimeConfigurationEntry entry)
            : base((uint)entry.ID, false)
        {
        }
    }
}
