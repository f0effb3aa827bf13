using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;
using ZenraRo;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    /// <summary>
    ///     Command to change an item with a CAN message in the send item list.
    /// </summary>
    internal class ChangeCANFrameProperties : ChangeFramePropertiesBase
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ChangeCANFrameProperties" /> class.
        /// </summary>
        /// <param name="frame">A ARINC 429 word that shall be changed.</param>
        /// <param name="guiValuesOfFrame">The values to change.</param>
        /// <param name="model">The model in which the changes shall be stored.</param>
        internal ChangeCANFrameProperties(ARINC429Word frame, FramePresenter guiValuesOfFrame,
            ConfigurationModel model) : base(frame, guiValuesOfFrame, model)
        {
            // Both property sets are captured when the command is built, so execute and undo
            // always apply the same fixed values.
            mCopyOfPropertiesBeforeChange = frame.GetCopyOfProperties();
            mValuesToSetInFrame = new A429WordProperties();
            SetARINC429WordProperties(mValuesToSetInFrame, guiValuesOfFrame);
        }

        /// <summary>
        ///     Returns a copy of the ARINC label properties of a <see cref="ARINC429Word" /> as they were
        ///     before the change operation.
        /// </summary>
        /// <returns>>A copy of the ARINC label properties as they were before the change operation.</returns>
        protected override A429WordProperties GetCopyOfPropertiesBeforeChange()
        {
            return mCopyOfPropertiesBeforeChange;
        }

        /// <summary>
        ///     Returns the properties that are supposed to be set for the ARINC label properties.
        /// </summary>
        /// <returns>The properties that are supposed to be set for the ARINC label properties.s.</returns>
        protected override A429WordProperties GetValuesToSetInFrame()
        {
            return mValuesToSetInFrame;
        }

        /// <summary>
        ///     Executes the action specified by this command on the model.
        /// </summary>
        public override void ExecuteOnModel()
        {
            ItemToChange.Frame.SetFrameProperties(mValuesToSetInFrame);
            // Rebinding needs the old label and channel, so it runs after the new properties are
            // set on the frame.
            UpdateFrameDBEntry(ItemToChange.Frame, mCopyOfPropertiesBeforeChange.GetCANFrameIDWithIdentifierExtensionBit(), mCopyOfPropertiesBeforeChange.Channel);
        }

        /// <summary>
        ///     Executes the action specified by this command on the CANwinCommunicator.
        /// </summary>
        /// <param name="communicator">A valid CANwinCommunicator object.</param>
        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            // The measurement gets the new channel, label, parity and gap times, applied to the
            // item by its ID.
            var attributes = new CANMessageProperties(mValuesToSetInFrame.Channel, mValuesToSetInFrame.Label, mValuesToSetInFrame.Parity, mValuesToSetInFrame.GapTime, mValuesToSetInFrame.GapTimeNano);

            communicator.ExecuteCommand(new JaldaNex.A429.IG.Controller.RuntimeCommands.ChangeCANFrameProperties(ItemToChange.ItemID,
                attributes, ItemToChange.IsValid()));
        }

        /// <summary>
        ///     Undoes the action specified by this command on the model.
        /// </summary>
        public override void UndoOnModel()
        {
            // Restore all properties to the frame properties before the change command
            ItemToChange.Frame.SetFrameProperties(mCopyOfPropertiesBeforeChange);
            // Old and new are swapped compared with execute: the values set by execute are now the
            // old side of the rebinding.
            RestoreDBEntryForFrame(ItemToChange.Frame, mValuesToSetInFrame.GetCANFrameIDWithIdentifierExtensionBit(), mValuesToSetInFrame.Channel);
        }

        /// <summary>
        ///     Undoes the action specified by this command on the CANwinCommunicator.
        /// </summary>
        /// <param name="communicator">Reference to the CANwinCommunicator.</param>
        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            var attributes = new CANMessageProperties(mCopyOfPropertiesBeforeChange.Channel, mCopyOfPropertiesBeforeChange.Label, mCopyOfPropertiesBeforeChange.Parity, mCopyOfPropertiesBeforeChange.GapTime, mCopyOfPropertiesBeforeChange.GapTimeNano);
            communicator.ExecuteCommand(new JaldaNex.A429.IG.Controller.RuntimeCommands.ChangeCANFrameProperties(ItemToChange.ItemID,
                attributes, ItemToChange.IsValid()));
            // Properties are restored first, then payload and generators are set up again on the
            // restored word.
            RestorePayloadAndSignalGenerators(communicator);
        }

        /// <summary>
        ///     Returns an HTML formatted description of the command (used as a tooltip text with
        ///     undo and redo buttons).
        /// </summary>
        /// <returns>HTML formatted description of the command.</returns>
        protected override string GetDescription()
        {
            return ToolTipUtils.GetFormattedToolTip(Properties.Resources.ChangeFramePropertiesCommand + " \"" +
                                                    ItemToChange.Frame.Name + "\"");
        }

        private readonly A429WordProperties mCopyOfPropertiesBeforeChange;
        private readonly A429WordProperties mValuesToSetInFrame;
    }
}
