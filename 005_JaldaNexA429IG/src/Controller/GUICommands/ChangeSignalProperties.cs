/*
 * Changes the physical and raw step sizes of one signal as an undoable command that only edits the
 * model. The new values and the hex flag come from the presenter, while the old values are read
 * from the signal as strings. As a result, execute and undo both pass text to the same two setters
 * on the signal.
 */
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class ChangeSignalProperties : GUICommandWithoutDisposable
    {
        private SendListItem mItemToChange;
        private string mAffectedSignalName;
        private string mNewPhysicalStepSize;
        private string mOldPhysicalStepSize;
		private string mNewRawStepSize;
		private string mOldRawStepSize;
		private bool mNumberFormatIsHex;

        #region Constructors
        internal ChangeSignalProperties(SendListItem itemToChange, SignalPresenter guiValuesForSignal)
        {
            mItemToChange = itemToChange;
            // The signal is found through the presenter's database entry and then stored by name
            // for the later lookups in execute and undo.
            Model.SignalModel.FrameSignalBase frame = itemToChange.Frame.GetFrameSignal(guiValuesForSignal.DBEntry);

            if (frame != null)
            {
                mAffectedSignalName = frame.Name;
            }
            else
            {
                mAffectedSignalName = null;
            }
			mOldRawStepSize = frame.GetRawStepSizeAsString();
			mOldPhysicalStepSize = frame.GetPhysicalStepSizeAsString();
            mNewPhysicalStepSize = guiValuesForSignal.PhysicalStepSize;
			mNewRawStepSize = guiValuesForSignal.RawValueStepSize;
			mNumberFormatIsHex = guiValuesForSignal.UseHexadecimalNumberFormat;
        }
        #endregion
        public override void ExecuteOnModel()
        {
            Model.SignalModel.FrameSignalBase frame = mItemToChange.Frame.GetFrameSignal(mAffectedSignalName);

            // Both step sizes are set only while the signal's database connection is valid;
            // otherwise execute and undo leave the signal unchanged.
            if (frame.IsDataBaseConnectionValid)
            {
                frame.SetPhysicalStepSize(mNewPhysicalStepSize);
				frame.SetRawStepSize(mNewRawStepSize, mNumberFormatIsHex);
			}
		}

		public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
			// this command has no effect on communicator
		}

        public override void UndoOnModel()
        {
            Model.SignalModel.FrameSignalBase frame = mItemToChange.Frame.GetFrameSignal(mAffectedSignalName);

            if (frame.IsDataBaseConnectionValid)
            {
               frame.SetPhysicalStepSize(mOldPhysicalStepSize);
				// The old raw step size is passed with the signal's current hex setting, not with
				// the flag captured from the presenter.
				frame.SetRawStepSize(mOldRawStepSize, frame.UseHexadecimalNumberFormat);
			}
		}

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
			// this command has no effect on communicator
		}

        protected override string GetDescription()
        {
            return ToolTipUtils.GetFormattedToolTip(Resources.ChangeSignalPropertiesCommand + " \"" + mAffectedSignalName + "\"");
        }

    }
}
