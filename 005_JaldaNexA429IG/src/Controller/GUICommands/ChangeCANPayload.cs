/*
 * Wraps a payload edit on a send list item as an undoable command. The model side swaps the
 * frame's payload array. The communicator side sends a runtime ChangePayload command carrying the
 * item ID, the payload and the item's validity. Execute and undo share one helper and differ only
 * in which stored array they pass.
 */
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class ChangeCANPayload : GUICommandWithoutDisposable
    {
        private byte[] mPayloadBeforeChange;
        private byte[] mNewPayload;
        private SendListItem mItemToChange;

        #region Constructors
        internal ChangeCANPayload(SendListItem itemToChange, byte[] newPayload)
        {
            mItemToChange = itemToChange;
            // The old payload is captured when the command is built, so undo restores the payload
            // the frame had at that moment, not at execution time.
            mPayloadBeforeChange = itemToChange.Frame.FramePayload;
            mNewPayload = newPayload;
        }
        #endregion

        public override void ExecuteOnModel()
        {
            mItemToChange.Frame.FramePayload = mNewPayload;
        }

        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            SetPayload(communicator, mNewPayload);
        }

        public override void UndoOnModel()
        {
            mItemToChange.Frame.FramePayload = mPayloadBeforeChange;
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            SetPayload(communicator, mPayloadBeforeChange);
        }

        /// <summary>
        /// Wraps the raw bytes in a CANMessagePayload before sending. IsValid is evaluated on each
        /// call, so the flag reflects the item's state when the command runs.
        /// </summary>
        private void SetPayload(CANwinCommunicator communicator, byte[] newPayload)
        {
            CANMessagePayload newPayloadAsCANMessagePayload = new CANMessagePayload(newPayload);
            communicator.ExecuteCommand(new ChangePayload(mItemToChange.ItemID, newPayloadAsCANMessagePayload, mItemToChange.IsValid()));
        }

        protected override string GetDescription()
        {
            return ToolTipUtils.GetFormattedToolTip(Resources.ChangePayloadCommand + " \"" + mItemToChange.Frame.Name + "\"");
        }
    }
}
