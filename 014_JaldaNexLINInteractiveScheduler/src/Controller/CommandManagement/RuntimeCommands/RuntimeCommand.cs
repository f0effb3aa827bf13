using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.RuntimeCommands
{
    /// <summary>
    /// The class is the base class for all runtime commands
    /// that are transfered to the command execution mechanism.
    /// </summary>
    internal abstract class RuntimeCommand : IRuntimeCommand
    {
        /// <summary>
        /// Gets an overridden type of the runtime command.
        /// </summary>
        public abstract VCommandType CommandType { get; }

        /// <summary>
        /// Gets an id of the interactive scheduler entry.
        /// </summary>
        public uint ItemID { get; private set; }

        /// <summary>
        /// Gets the info about state of the interactive scheduler entry.
        /// </summary>
        public bool IsItemActive { get; private set; }

        /// <summary>
        /// Creates a new instance of the <see cref="RuntimeCommand"/> class.
        /// </summary>
        /// <param name="itemID">ID of an entry.</param>
        /// <param name="isItemActive">State of the entry.</param>
        protected RuntimeCommand(uint itemID, bool isItemActive = true)
        {
            // Both values are fixed at construction and have private setters, so a command never
            // changes after it is queued. Callers that omit the second argument get an active
            // entry; only the remove command passes false.
            ItemID = itemID;
            IsItemActive = isItemActive;
        }
    }
}
