using System;
using System.Collections.Generic;
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.Persistence;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.View.Presenters;
using ZenraRo;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    /// <summary>
    ///     Base class for <see cref="GUICommand" /> that change the properties of a frame object.
    /// </summary>
    internal abstract class ChangeFramePropertiesBase : GUICommandWithoutDisposable
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ChangeFramePropertiesBase" /> class.
        /// </summary>
        /// <param name="frame">The frame to use.</param>
        /// <param name="guiValuesOfFrame">The presenter to the GUI values for the frame.</param>
        /// <param name="model">The model to use.</param>
        internal ChangeFramePropertiesBase(ARINC429Word frame, FramePresenter guiValuesOfFrame,
            ConfigurationModel model)
        {
            mModel = model;
            ItemToChange = guiValuesOfFrame.GetSendListItem();
            MessagePayloadBeforeChange = frame.FramePayload;
            mStoredSignalSettings = new List<SignalSettingsPersistor>();
        }

        /// <summary>
        ///     Returns a copy of the ARINC label properties of a <see cref="ARINC429Word" /> as they were
        ///     before the change operation.
        /// </summary>
        /// <returns>>A copy of the ARINC label properties as they were before the change operation.</returns>
        protected abstract A429WordProperties GetCopyOfPropertiesBeforeChange();

        /// <summary>
        ///     Returns the properties that are supposed to be set for the ARINC label properties.
        /// </summary>
        /// <returns>The properties that are supposed to be set for the ARINC label properties.s.</returns>
        protected abstract A429WordProperties GetValuesToSetInFrame();

        /// <summary>
        ///     Sets the ARINC label properties.
        /// </summary>
        /// <param name="valuesToSetInFrame">The ARINC label properties to set.</param>
        /// <param name="guiValuesToUse">The ARINC label properties to use.</param>
        protected void SetARINC429WordProperties(A429WordProperties valuesToSetInFrame, FramePresenter guiValuesToUse)
        {
            // Copies the editable values from the presenter; the label is set last from the
            // presenter's ID with the extension bit.
            valuesToSetInFrame.Name = guiValuesToUse.Name;
            valuesToSetInFrame.UserComment = guiValuesToUse.UserComment;
            valuesToSetInFrame.Channel = guiValuesToUse.Channel;
            valuesToSetInFrame.UseChannelDefaults = guiValuesToUse.UseChannelDefaults;
            valuesToSetInFrame.GapTime = guiValuesToUse.GapTime;
            valuesToSetInFrame.Parity = guiValuesToUse.Parity;

            var frameIDExtended = guiValuesToUse.GetCANFrameIDWithIdentifierExtensionBit();
            // Subclasses must return the pre-change copy before this runs; null is rejected before
            // the label is written.
            var originalProperties = GetCopyOfPropertiesBeforeChange();

            if (originalProperties == null)
            {
                throw new InvalidOperationException("GetCopyOfPropertiesBeforeChange() must not return null");
            }

            valuesToSetInFrame.Label = frameIDExtended;
        }

        /// <summary>
        ///     Updates the database entry of a frame if the change would bind it to a different database frame,
        ///     storing the current signal settings before the update.
        /// </summary>
        /// <param name="frame">The frame to rebind.</param>
        /// <param name="oldFrameIdWithIdentifierExtensionBit">The frame ID with identifier extension bit before the change.</param>
        /// <param name="oldAppChannel">The old app channel.</param>
        protected void UpdateFrameDBEntry(ARINC429Word frame, uint oldFrameIdWithIdentifierExtensionBit, ApplicationChannel oldAppChannel)
        {
            var newFrameId = frame.Label;

            // Signal settings are saved before rebinding only when the database entry would
            // change, since rebinding replaces the signals.
            if (mModel.WouldFrameDatabaseEntryChange(frame, oldFrameIdWithIdentifierExtensionBit, newFrameId, oldAppChannel))
            {
                mStoredSignalSettings = SignalSettingsPersistor.CreateSignalSettingsPersistorsForFrame(frame, mModel.SignalGeneratorAccess);
                mModel.UpdateFrameDatabaseEntry(frame, oldFrameIdWithIdentifierExtensionBit, newFrameId, oldAppChannel);
            }
        }

        /// <summary>
        ///     Replaces the reference to an existing database frame with a reference to the corresponding frame in a different
        ///     database. If no such frame can be found in the other database, the frame is detached, i.e. the frame entry
        ///     refers to no database at all.
        /// </summary>
        /// <param name="frame">The frame to rebind.</param>
        /// <param name="oldFrameIdWithIdentifierExtensionBit">The frame ID with identifier extension bit before the change.</param>
        /// <param name="oldAppChannel">The old app channel.</param>
        protected void RestoreDBEntryForFrame(ARINC429Word frame, uint oldFrameIdWithIdentifierExtensionBit, ApplicationChannel oldAppChannel)
        {
            var newFrameId = frame.Label;

            // The new label is the one already restored on the frame; the check compares it
            // against the label and channel from before undo.
            if (mModel.WouldFrameDatabaseEntryChange(frame, oldFrameIdWithIdentifierExtensionBit, newFrameId, oldAppChannel))
            {
                mModel.UpdateFrameDatabaseEntry(frame, oldFrameIdWithIdentifierExtensionBit, newFrameId, oldAppChannel);

                // if frame still has database entry, signal settings could loaded previously and need to be restored
                if (frame.FrameDBEntry != null)
                {
                    SignalSettingsPersistor.RestoreSignalSettingsToFrame(mStoredSignalSettings, frame, mModel.SignalGeneratorAccess);
                }
            }
        }

        /// <summary>
        ///     Restore the setup of the message payload and signal generators in IL
        /// </summary>
        /// <param name="communicator">Reference to the CANwinCommunicator.</param>
        protected void RestorePayloadAndSignalGenerators(CANwinCommunicator communicator)
        {
            // Throws ArgumentNullException for a missing communicator; null from either abstract
            // getter throws InvalidOperationException.
            if (communicator == null)
            {
                throw new ArgumentNullException("communicator");
            }

            var originalProperties = GetCopyOfPropertiesBeforeChange();
            var valuesToSetInFrame = GetValuesToSetInFrame();
            if (originalProperties == null)
            {
                throw new InvalidOperationException("GetCopyOfPropertiesBeforeChange() must not return null");
            }

            if (valuesToSetInFrame == null)
            {
                throw new InvalidOperationException("GetValuesToSetInFrame() must not return null");
            }

            communicator.ExecuteCommand(new ChangePayload(ItemToChange.ItemID, new CANMessagePayload(MessagePayloadBeforeChange), ItemToChange.IsValid()));

            // Generator commands are sent only for words with a database entry.
            if (ItemToChange.Frame.FrameDBEntry != null)
            {
                var signalGeneratorCommands = SignalGeneratorHelper.CreateSignalGeneratorConfigurationCommands(ItemToChange, communicator);
                communicator.ExecuteMultipleCommands(signalGeneratorCommands);
            }
        }

        /// <summary>
        ///     Gets the old, original payload of the CAN message.
        /// </summary>
        /// <value>
        ///     The message payload before change.
        /// </value>
        protected byte[] MessagePayloadBeforeChange { get; private set; }

        /// <summary>
        ///     Gets the item in the send item list that this change-command modifies.
        /// </summary>
        /// <value>The item in the send item list that this change-command modifies.</value>
        protected SendListItem ItemToChange { get; private set; }

        private readonly ConfigurationModel mModel;
        /// <summary>
        /// Filled only when an execute rebinds the frame; undo restores from it, so the list from
        /// the latest rebinding is used.
        /// </summary>
        private List<SignalSettingsPersistor> mStoredSignalSettings;
    }
}
