using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    /// <summary>
    /// This command adds a CAN message
    /// </summary>
    class AddCANMessage : Command, IMessageAddition
    {
        /// <summary>
        /// The message properties
        /// </summary>
        private IMessageProperties mMessageProperties;

        /// <summary>
        /// The message payload
        /// </summary>
        private IMessagePayload mMessagePayload;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemID">an identifier of the send item to add the settings to</param>
        /// <param name="messageProperties">the message properties</param>
        /// <param name="messagePayload">the message payload</param>
        /// <param name="isItemActive">The status of the item</param>
        public AddCANMessage(uint itemID, IMessageProperties messageProperties, IMessagePayload messagePayload, bool isItemActive)
            : base(itemID, isItemActive)
        {
            // The references are kept as passed and handed out unchanged by the getters below.
            this.mMessageProperties = messageProperties;
            this.mMessagePayload = messagePayload;
        }

        /// <summary>
        /// Returns the message properties of this command
        /// </summary>
        /// <returns>the message properties</returns>
        public IMessageProperties GetMessageProperties()
        {
            return this.mMessageProperties;
        }

        /// <summary>
        /// Returns the message payload of this command
        /// </summary>
        /// <returns>the message payload</returns>
        public IMessagePayload GetMessagePayload()
        {
            return this.mMessagePayload;
        }

        public uint MessageType
        {
            // Returns the same fixed value as ChangeCANFrameProperties, so both commands report
            // the same message type.
            get { return 0x3; }
        }

        public override VCommandType CommandType
        {
            get { return VCommandType.AddMessage; }
        }
    }
}
