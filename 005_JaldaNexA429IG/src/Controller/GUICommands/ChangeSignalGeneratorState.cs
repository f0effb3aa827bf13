/*
 * Changes the generator state of one signal in a send list item as an undoable command. The model
 * property it edits depends on whether a measurement was running when the command was built.
 * During a measurement it sets the generator's activation state, otherwise the automatic-start
 * flag. The communicator side always sends a runtime ChangeSignalGeneratorState with the
 * activation state, converted from the GUI status to the runtime status. Undo and redo get
 * separate tooltip texts built from the old or new values, so the base description is left empty.
 */
using System.Text;
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class ChangeSignalGeneratorState : GUICommandWithoutDisposable
    {
        private SendListItem mAffectedItem;
        /// <summary>
        /// The signal is kept by name and looked up in the frame on every call, instead of being
        /// held as an object.
        /// </summary>
        private string mAffectedSignalName;

        private GeneratorStatus mOldActivationState;
        private GeneratorStatus mNewActivationState;
        private bool mOldStartGeneratorAtMeasurementStart;
        private bool mNewStartGeneratorAtMeasurementStart;
        /// <summary>
        /// This flag is fixed at construction and chooses the branch in model execution, undo and
        /// tooltip text. A later start or stop of the measurement does not change which property
        /// this command edits.
        /// </summary>
        private bool mWasMeasurementRunning;

        #region Constructors
        internal ChangeSignalGeneratorState(SignalPresenter presenter, bool isMeasurementRunning)
        {
            mAffectedItem = presenter.GetSendListItem();
            mAffectedSignalName = presenter.SignalInModel.Name;
            // Old values come from the model signal and new ones from the presenter, all read once
            // here.
            mOldStartGeneratorAtMeasurementStart = presenter.SignalInModel.ValueGenerator.AutomaticStart;

            mOldActivationState = presenter.SignalInModel.ValueGeneratorState;
            mNewActivationState = presenter.ValueGeneratorState;
            mNewStartGeneratorAtMeasurementStart = presenter.StartGeneratorAtMeasurementStart;
            mWasMeasurementRunning = isMeasurementRunning;
        }
        #endregion
        public override void ExecuteOnModel()
        {
            FrameSignalBase signalInFrame = mAffectedItem.Frame.GetFrameSignal(mAffectedSignalName);

            if (mWasMeasurementRunning)
            {
                signalInFrame.ValueGeneratorState = mNewActivationState;
            }
            else
            {
                signalInFrame.StartAtMeasurementStart = mNewStartGeneratorAtMeasurementStart;
            }
        }

        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            SetSignalGeneratorStateOnCommunicator(mNewActivationState, communicator);
        }

        public override void UndoOnModel()
        {
            FrameSignalBase signalInFrame = mAffectedItem.Frame.GetFrameSignal(mAffectedSignalName);

            if (mWasMeasurementRunning)
            {
                signalInFrame.ValueGeneratorState = mOldActivationState;
            }
            else
            {
                signalInFrame.StartAtMeasurementStart = mOldStartGeneratorAtMeasurementStart;
            }
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            SetSignalGeneratorStateOnCommunicator(mOldActivationState, communicator);
        }

        private void SetSignalGeneratorStateOnCommunicator(GeneratorStatus guiState, CANwinCommunicator communicator)
        {
            // Builds a signal identifier from frame and signal so the runtime part can address the
            // signal within the item, and converts the GUI-side GeneratorStatus to the runtime
            // SignalGeneratorState through the helper.
            FrameSignalBase signalInFrame = mAffectedItem.Frame.GetFrameSignal(mAffectedSignalName);
            ISignalIdentifier signalIdentifier = SignalIdentifierFactory.CreateSignalIdentifier(mAffectedItem.Frame, signalInFrame);
            SignalGeneratorState rtPartState = SignalGeneratorHelper.GetSignalGeneratorStatusForRuntimePart(guiState);

            RuntimeCommands.ChangeSignalGeneratorState changeStateCmd = new RuntimeCommands.ChangeSignalGeneratorState(mAffectedItem.ItemID, signalIdentifier, rtPartState, mAffectedItem.IsValid());
            communicator.ExecuteCommand(changeStateCmd);
        }

        public override string GetRedoDescription()
        {
            return GetDescriptionForState(mNewActivationState, mNewStartGeneratorAtMeasurementStart);
        }

        public override string GetUndoDescription()
        {
            return GetDescriptionForState(mOldActivationState, mOldStartGeneratorAtMeasurementStart);
        }

        /// <summary>
        /// With a running measurement the text names the status through
        /// SignalGeneratorStatusWrapper; otherwise it reports activating or deactivating automatic
        /// start. Either way it then appends the signal name, the of-frame resource and the frame
        /// name, separated by single spaces.
        /// </summary>
        private string GetDescriptionForState(GeneratorStatus generatorStatus, bool startMeasurementAtStart)
        {
            StringBuilder builder = new StringBuilder();

            if (mWasMeasurementRunning)
            {
                string toString = new SignalGeneratorStatusWrapper(generatorStatus).ToString();
                builder.Append(string.Format(Resources.ChangeSignalGeneratorStateCommand, toString));
            }
            else
            {
                if (startMeasurementAtStart)
                {
                    builder.Append(string.Format(Resources.ChangeSignalGeneratorAutomaticStartActivate));
                }
                else
                {
                    builder.Append(string.Format(Resources.ChangeSignalGeneratorAutomaticStartDeactivate));
                }      
            }

            builder.Append(" ");
            builder.Append(mAffectedSignalName);
            builder.Append(" ");
            builder.Append(Resources.OfFrame);
            builder.Append(" ");
            builder.Append(mAffectedItem.Frame.Name);

            return ToolTipUtils.GetFormattedToolTip(builder.ToString());
        }

        protected override string GetDescription()
        {
            // is not used over GetUndoDescription and GetRedoDescription
            return "";
        }
    }
}
