using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using ZenraRo;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    /// <summary>
    ///     Command to add a A429Word, configured in the GUI.
    /// </summary>
    internal class AddFrame : GUICommandWithDisposable
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="AddFrame" /> class.
        /// </summary>
        /// <param name="frame">ARINC 429 word to be sent.</param>
        /// <param name="positionNumber">Number of the card in the send list.</param>
        /// <param name="triggerCondition">The condition for sending the item.</param>
        /// <param name="model">>The model in which to store the items.</param>
        internal AddFrame(ARINC429Word frame, decimal positionNumber, TriggerConditionBase triggerCondition, ConfigurationModel model)
        {
            // The item is built once here and the same instance is reused on every redo, so its
            // ItemID stays stable for the communicator.
            SendListItemToAdd = new SendListItem(frame, triggerCondition, model.SignalGeneratorAccess)
            {
                PositionInList = positionNumber
            };
            mModel = model;

            // Until the item is in the model, this command owns its resource and disposes it with
            // itself.
            if (SendListItemToAdd.GetDisposableResource() != null)
            {
                ResourcesToDispose.Add(SendListItemToAdd.GetDisposableResource());
            }
        }

        /// <summary>
        ///     Executes the action specified by this command on the model.
        /// </summary>
        public override void ExecuteOnModel()
        {
            ThrowDisposedExceptionIfNecessary();
            var addedFrame = SendListItemToAdd.Frame;
            mModel.AddItem(SendListItemToAdd);

            // Ownership of the resources passes to the model only when the word has a database
            // entry; otherwise they stay with the command.
            if (SendListItemToAdd.Frame.FrameDBEntry != null)
            {
                mModel.AddDisposableResource(ResourcesToDispose);
                ResourcesToDispose.Clear();
            }
        }

        /// <summary>
        ///     Executes the action specified by this command on the CANwinCommunicator.
        /// </summary>
        /// <param name="communicator">References a valid CANwinCommunicator.</param>
        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            ThrowDisposedExceptionIfNecessary();
            // Only the word is added here; no trigger or signal generator commands are sent with
            // it.
            var addWordCommand = AddFrameCommandFactory.GetAddCommandForFrame(SendListItemToAdd.Frame,
                SendListItemToAdd.ItemID, SendListItemToAdd.IsValid());
            communicator.ExecuteCommand(addWordCommand);
        }

        /// <summary>
        ///     Undoes the action specified by this command on the model.
        /// </summary>
        public override void UndoOnModel()
        {
            ThrowDisposedExceptionIfNecessary();
            // Mirrors execute: resources go back from the model to this command only for words
            // with a database entry.
            mModel.RemoveItem(SendListItemToAdd);

            if (SendListItemToAdd.Frame.FrameDBEntry != null)
            {
                ResourcesToDispose.Add(SendListItemToAdd.GetDisposableResource());
                mModel.RemoveDisposableResource(ResourcesToDispose);
            }
        }

        /// <summary>
        ///     Undoes the action specified by this command on the CANwinCommunicator.
        /// </summary>
        /// <param name="communicator">References a valid CANwinCommunicator.</param>
        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            ThrowDisposedExceptionIfNecessary();
            var removeMessageCommand = new RemoveItem(SendListItemToAdd.ItemID, SendListItemToAdd.IsValid());
            communicator.ExecuteCommand(removeMessageCommand);
        }

        /// <summary>
        ///     Returns an HTML formatted description of the command (used as a tooltip text with
        ///     undo and redo buttons).
        /// </summary>
        /// <returns>HTML formatted description of the command.</returns>
        public override string GetDescription()
        {
            return ToolTipUtils.GetFormattedToolTip(Resources.AddFrameCommand + " \"" + SendListItemToAdd.Frame.Name + "\"");
        }

        /// <summary>
        ///     Updates all frame objects with the new database.
        /// </summary>
        /// <param name="dbAdapter">Holds the database access object if an database is used. Otherwise the object is null.</param>
        public override void DataBaseChanged(DatabaseAdapter dbAdapter)
        {
            SendListItemToAdd.UpdateDBConnection(dbAdapter);
        }

        internal SendListItem SendListItemToAdd { get; private set; }

        private readonly ConfigurationModel mModel;
    }

    /// <summary>
    ///     Factory to create a ICommand-object, that realizes an add operation for specific frame objects.
    /// </summary>
    internal static class AddFrameCommandFactory
    {
        internal static JaldaNex.Miscellaneous.InteractiveGenerator.ICommand GetAddCommandForFrame(ARINC429Word frameAsBase, uint itemID,
            bool isItemActive)
        {
            JaldaNex.Miscellaneous.InteractiveGenerator.ICommand addMessageCommand = null;
            // Builds the runtime add command from the word's current payload, label, parity and
            // gap times.
            var cANSignals = new CANMessagePayload(frameAsBase.FramePayload);
            var properties = new CANMessageProperties(frameAsBase.Channel, frameAsBase.Label, frameAsBase.Parity, frameAsBase.GapTime, frameAsBase.GapTimeNano);
            addMessageCommand = new AddCANMessage(itemID, properties, cANSignals, isItemActive);

            return addMessageCommand;
        }
    }
}
