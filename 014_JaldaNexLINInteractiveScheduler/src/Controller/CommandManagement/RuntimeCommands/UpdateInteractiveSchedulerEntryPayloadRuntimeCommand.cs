using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.RuntimeCommands
{
    /// <summary>
    /// Represents an implementation of the command that is used
    /// to programatically update the payload of an LIN message.
    /// </summary>
    internal class UpdateInteractiveSchedulerEntryPayloadRuntimeCommand : RuntimeCommand, IMessagePayloadChange
    {
        /// <summary>
        /// Contains the payload of an interactive scheduler entry.
        /// </summary>
        private readonly IMessagePayload mMessagePayload;

        /// <summary>
        /// Same command type as the properties update; PropertyType tells the two apart.
        /// </summary>
        public override VCommandType CommandType
        {
            get
            {
                return VCommandType.COMMAND_CHANGE_DATA;
            }
        }

        /// <summary>
        /// Together with COMMAND_CHANGE_DATA, this property type tells the receiver that the
        /// payload, not the properties, is replaced. The properties command shares the same command
        /// type, so this value is what separates them.
        /// </summary>
        public VPropertyType PropertyType
        {
            get
            {
                return VPropertyType.PROPERTY_TYPE_MESSAGE_PAYLOAD;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="UpdateInteractiveSchedulerEntryPayloadRuntimeCommand"/> class.
        /// </summary>
        /// <param name="entry">An entry (message) which will be updated.</param>
        public UpdateInteractiveSchedulerEntryPayloadRuntimeCommand(IPayloadProvider entry)
            : this(entry, entry.GetPayload())
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="UpdateInteractiveSchedulerEntryPayloadRuntimeCommand"/> class.
        /// </summary>
        /// <param name="entry">An entry (message) which will be updated.</param>
        /// <param name="payload">A new payload which will be set on the message.</param>
        public UpdateInteractiveSchedulerEntryPayloadRuntimeCommand(IPayloadProvider entry, IMessagePayload payload)
            : base((uint)entry.ID)
        {
            // Kept by reference as given; a payload object that is changed after construction is
            // seen through GetPayload.
            mMessagePayload = payload;
        }

        /// <summary>
        /// Returns the payload that is wraped inside the current command.
        /// <para/>
        /// The returned payload will be used to updated the entry.
        /// </summary>
        /// <returns>The nex payload.</returns>
        public IMessagePayload GetPayload()
        {
            return mMessagePayload;
        }
    }
}
