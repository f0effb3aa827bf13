/*
 * Moves a send list item to a new position as an undoable command that changes only the model, and
 * names the item's frame in its tooltip text.
 */
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class ChangeItemPosition : GUICommandWithoutDisposable
    {
        private SendListItem mAffectedItem;
        private decimal mNewPosition;
        private decimal mOldPosition;

        #region Constructors
        internal ChangeItemPosition(SendListItem itemToChange, decimal newPosition)
        {
            // The old position is read at construction, so if something else moves the item
            // between construction and execution, undo still restores this captured value rather
            // than the one present at execution.
            mOldPosition = itemToChange.PositionInList;
            mNewPosition = newPosition;
            mAffectedItem = itemToChange;
        }
        #endregion
        public override void ExecuteOnModel()
        {
            mAffectedItem.PositionInList = mNewPosition;
        }

        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
			// this command has no effect on communicator

		}

        public override void UndoOnModel()
        {
            mAffectedItem.PositionInList = mOldPosition;
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
			// this command has no effect on communicator
		}

        protected override string GetDescription()
        {
            return ToolTipUtils.GetFormattedToolTip(Resources.ChangeItemPositionCommand + " \"" + mAffectedItem.Frame.Name + "\"");
        }
    }
}
