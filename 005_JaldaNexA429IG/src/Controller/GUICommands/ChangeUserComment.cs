/*
 * Sets the user comment on a send list item's frame as an undoable, model-only command, with
 * tooltip text naming the frame.
 */
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class ChangeUserComment : GUICommandWithoutDisposable
    {
        private SendListItem mSendListItemToChange;
        private string mNewComment;
        private string mOldComment;

        #region Constructors
        internal ChangeUserComment(SendListItem itemToChange, FramePresenter guiValues)
        {
            // The new comment comes from the frame presenter and the old one from the model frame.
            // Both are read when the command is built, so undo restores the comment present at
            // construction even if it changed before execution.
            mNewComment = guiValues.UserComment;
            mOldComment = itemToChange.Frame.UserComment;
            mSendListItemToChange = itemToChange;
        }
        #endregion

        public override void ExecuteOnModel()
        {
            mSendListItemToChange.Frame.UserComment = mNewComment;
        }

        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
			// this command has no effect on communicator
		}

		public override void UndoOnModel()
        {
            mSendListItemToChange.Frame.UserComment = mOldComment;
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            // this command has no effect on communicator
        }

        protected override string GetDescription()
        {
            return ToolTipUtils.GetFormattedToolTip(Resources.ChangeUserCommentCommand + " \"" + mSendListItemToChange.Frame.Name + "\"");
        }
    }
}
