using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    /// <summary>
    /// This command is used to change the properties of a frame. An identifier for an
    /// send item, i.e. a frame, and an IMessageProperties-object have to be specified.
    /// </summary>
    class ChangeCANFrameProperties : Command, IMessagePropertiesChange, IDataChange
    {
        /// <summary>
        /// The message properties
        /// </summary>
        private CANMessageProperties mProperties;

        /// <summary>
        /// constructs the command with the specified parameters
        /// </summary>
        /// <param name="itemID">the id of the item whose properties are changed</param>
        /// <param name="properties">the message properties to set</param>
        /// <param name="isItemActive">The status of the item</param>
        internal ChangeCANFrameProperties(uint itemID, CANMessageProperties properties, bool isItemActive)
            : base(itemID, isItemActive)
        {
            // The field has the concrete type but is handed out as IMessageProperties; callers
            // that want the CAN details have to cast it back.
            this.mProperties = properties;
        }

        #region IDataChange implementation
        /// <summary>
        /// Returns a data container with the properties this command is intending to change
        /// </summary>
        /// <returns>data container with the changes to do</returns>
        public IMessageProperties GetMessageProperties()
        {
            return this.mProperties;
        }

        /// <summary>
        /// Indicates what kind of properties are changed
        /// </summary>
        public VPropertyType PropertyType
        {
            get { return VPropertyType.MessagePropertyChange; }
        }
        #endregion IDataChange implementation

        /// <summary>
        /// Returns the type of the command
        /// </summary>
        /// <returns>the command type</returns>
        public override VCommandType CommandType
        {
            get { return VCommandType.ChangePropertyOfMessage; }
        }

        public uint MessageType
        {
            // Keep equal to AddCANMessage.MessageType so an add and a later change for the same
            // frame report the same message type.
            get { return 0x3; }
        }
    }
}
