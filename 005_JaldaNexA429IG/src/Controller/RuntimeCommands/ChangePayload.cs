/*
 * Runtime data-change command that carries a new CAN message payload for one send item. It reports
 * its property type as an A429 CAN message and its command type as DataChange.
 */
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class ChangePayload : Command, IMessagePayloadChange
    {
        private CANMessagePayload mPayload = null;

        /// <summary>
        /// Keeps the payload object without copying it; CANMessagePayload already holds its own
        /// copy of the bytes.
        /// </summary>
        internal ChangePayload(uint itemID, CANMessagePayload payload, bool isItemActive) : base(itemID, isItemActive)
        {
            mPayload = payload;
        }

        #region IDataChange Members

        public VPropertyType PropertyType
        {
            get { return VPropertyType.A429CANMessage; }
        }

        public override VCommandType CommandType
        {
            get { return VCommandType.DataChange; }
        }

        public IMessagePayload GetPayload()
        {
            return mPayload;
        }

        #endregion
    }
}
