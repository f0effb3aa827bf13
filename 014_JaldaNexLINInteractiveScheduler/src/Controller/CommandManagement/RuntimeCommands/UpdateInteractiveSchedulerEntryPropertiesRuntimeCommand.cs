using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.RuntimeCommands
{
    /// <summary>
    /// Represents an implementation of the command that is used
    /// to programatically update the properties of an LIN message.
    /// </summary>
    internal class UpdateInteractiveSchedulerEntryPropertiesRuntimeCommand : RuntimeCommand, IMessagePropertiesChange
    {
        /// <summary>
        /// Holds the properties passed in, or those read from the entry when only the entry is
        /// given; they are read once at construction.
        /// </summary>
        private readonly IMessageProperties mMessageProperties;

        public override VCommandType CommandType
        {
            get
            {
                return VCommandType.COMMAND_CHANGE_DATA;
            }
        }

        /// <summary>
        /// Marks this change as a property update; the payload command uses the same
        /// COMMAND_CHANGE_DATA type, so consumers must check this value as well.
        /// </summary>
        public VPropertyType PropertyType
        {
            get
            {
                return VPropertyType.PROPERTY_TYPE_MESSAGE_PROPERTY;
            }
        }

        public uint MessageType { get; private set; }

        /// <summary>
        /// Creates a new instance of the <see cref="UpdateInteractiveSchedulerEntryPropertiesRuntimeCommand"/> class.
        /// </summary>
        /// <param name="entry">An entry (message) which will be updated.</param>
        public UpdateInteractiveSchedulerEntryPropertiesRuntimeCommand(IRuntimeConfigurationEntry entry)
            : this(entry, entry.GetRuntimeProperties())
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="UpdateInteractiveSchedulerEntryPropertiesRuntimeCommand"/> class.
        /// </summary>
        /// <param name="entry">An entry (message) which will be updated.</param>
        /// <param name="properties">A new message properties which will be set on the message.</param>
        public UpdateInteractiveSchedulerEntryPropertiesRuntimeCommand(IRuntimeConfigurationEntry entry, IMessageProperties properties)
            : base((uint)entry.ID)
        {
            // The entry type is captured once here as a uint, so a later change to the entry's
            // type is not reflected in this command.
            MessageType = (uint)entry.EntryType;
            mMessageProperties = properties;
        }

        /// <summary>
        /// Returns the message properties that are wraped inside the current command.
        /// <para/>
        /// The returned properties will be used to updated the entry.
        /// </summary>
        /// <returns>The nex properties.</returns>
        public IMessageProperties GetMessageProperties()
        {
            return mMessageProperties;
        }
    }
}
