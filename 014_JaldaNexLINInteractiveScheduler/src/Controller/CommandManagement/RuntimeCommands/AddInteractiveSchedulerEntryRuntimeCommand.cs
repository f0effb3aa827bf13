using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.RuntimeCommands
{
    /// <summary>
    /// Represents an implementation of the command that is used
    /// to programatically add a new entry - LIN message.
    /// </summary>
    internal class AddInteractiveSchedulerEntryRuntimeCommand : RuntimeCommand, IMessageAddition
    {
        /// <summary>
        /// Contains the new message payload for given entry.
        /// </summary>
        private readonly IMessagePayload mMessagePayload;

        /// <summary>
        /// Contains the new message properties for given entry.
        /// </summary>
        private readonly IMessageProperties mMessageProperties;

        public override VCommandType CommandType
        {
            get
            {
                return VCommandType.COMMAND_GENERAL_WRITE;
            }
        }

        public uint MessageType { get; private set; }

        /// <summary>
        /// Creates a new instance of the <see cref="AddInteractiveSchedulerEntryRuntimeCommand"/> class.
        /// </summary>
        /// <param name="entry">An entry which will be added.</param>
        public AddInteractiveSchedulerEntryRuntimeCommand(IRuntimeConfigurationEntry entry)
            : base((uint)entry.ID)
        {
            // The entry type is stored as a uint next to the payload and properties, so the
            // receiver has everything it needs to create the entry.
            MessageType = (uint)entry.EntryType;
            // Entries that do not provide a payload still get a non-null value:
            // MessagePayload.Empty is used in place of null.
            mMessagePayload = (entry is IPayloadProvider) ? ((IPayloadProvider)entry).GetPayload() : MessagePayload.Empty;
            // Properties are read at construction; later changes to the entry do not reach this
            // command.
            mMessageProperties = entry.GetRuntimeProperties();
        }

        public IMessagePayload GetMessagePayload()
        {
            return mMessagePayload;
        }

        public IMessageProperties GetMessageProperties()
        {
            return mMessageProperties;
        }
    }
}
