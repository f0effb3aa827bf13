using System.Collections.Generic;
using System.Linq;
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.Persistence;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.SendItemGrid.DragDropAndCopyPaste;
using JaldaNex.SignalGenerators;
using ZenraRo;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    /// <summary>
    ///     Command to add items based on pasted (or dropped) data into a send item list.
    /// </summary>
    internal class PasteOrDropItems : GUICommandWithDisposable
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="PasteOrDropItems" /> class.
        /// </summary>
        /// <param name="dropData">Items to add to the model.</param>
        /// <param name="firstItemPosition">Position number of the first item list in the send list.</param>
        /// <param name="itemPositionSteps">Steps to increment the position number between each inserted item..</param>
        /// <param name="model">>The model in which to store the items.</param>
        public PasteOrDropItems(IGClipboardDataContainer dropData, decimal firstItemPosition,
            decimal itemPositionSteps, ConfigurationModel model)
        {
            mDropData = dropData;
            mInitializedItems = new List<SendListItem>();
            mModel = model;
            mFirstItemPosition = firstItemPosition;
            mItemPositionStep = itemPositionSteps;
        }

        /// <summary>
        ///     Executes the action specified by this command on the model.
        /// </summary>
        public override void ExecuteOnModel()
        {
            // A disposed command must not run again; the check comes before any model change.
            ThrowDisposedExceptionIfNecessary();
            var currentPosition = mFirstItemPosition;

            if (mDropData.Items.Any())
            {
                foreach (var itemEntry in mDropData.Items)
                {
                    // Items not yet initialized get their position during initialization;
                    // initialized items only get the new position.
                    if (!itemEntry.Item.IsInitialized)
                    {
                        itemEntry.Item.Initialize(mModel.DataBaseAdapter, currentPosition, mModel.SignalGeneratorAccess);
                    }
                    else
                    {
                        itemEntry.Item.PositionInList = currentPosition;
                    }

                    // Positions grow by the step per item, e.g. first 5 and step 1 give 5, 6, 7.
                    currentPosition += mItemPositionStep;
                    mInitializedItems.Add(itemEntry.Item);

                    // The model takes over the item resources; ResourcesToDispose is cleared below
                    // so they are not disposed twice.
                    mModel.AddDisposableResource(itemEntry.Item.GetDisposableResource());
                }

                // Clearing the container makes a redo reuse mInitializedItems instead of adding
                // the same items again.
                mDropData.Items.Clear();
            }

            // Called also when nothing was dropped; on redo mInitializedItems still holds the
            // items from the first run.
            mModel.AddMultipleItems(mInitializedItems);
            ResourcesToDispose.Clear();
        }

        /// <summary>
        ///     Executes the action specified by this command on the CANwinCommunicator.
        /// </summary>
        /// <param name="communicator">References a valid CANwinCommunicator.</param>
        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            ThrowDisposedExceptionIfNecessary();
            var commandList = new List<JaldaNex.Miscellaneous.InteractiveGenerator.ICommand>();
            // Per item the order is add word, then trigger, then signal generators, because the
            // later commands refer to the item ID created by the first.
            foreach (var item in mInitializedItems)
            {
                var addMessageCommand = AddFrameCommandFactory.GetAddCommandForFrame(item.Frame, item.ItemID, item.IsValid());
                commandList.Add(addMessageCommand);

                var triggerCommand = ChangeTriggerType.GetRuntimeCommandToAddTriggerCondition(item.TriggerCondition, item);
                commandList.Add(triggerCommand);

                var signalGeneratorCommands = SignalGeneratorHelper.CreateSignalGeneratorConfigurationCommands(item, communicator);
                commandList.AddRange(signalGeneratorCommands);
            }

            communicator.ExecuteMultipleCommands(commandList);
        }

        /// <summary>
        ///     Undoes the action specified by this command on the model.
        /// </summary>
        public override void UndoOnModel()
        {
            // After undo the item resources belong to this command again and are disposed with it
            // unless a redo hands them back.
            mModel.RemoveMultipleItems(mInitializedItems);
            foreach (var addedItem in mInitializedItems)
            {
                var itemResource = addedItem.GetDisposableResource();
                if (itemResource != null)
                {
                    ResourcesToDispose.Add(itemResource);
                }
            }
        }

        /// <summary>
        ///     Undoes the action specified by this command on the CANwinCommunicator.
        /// </summary>
        /// <param name="communicator">References a valid CANwinCommunicator.</param>
        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            var commandList = new List<JaldaNex.Miscellaneous.InteractiveGenerator.ICommand>();
            foreach (var item in mInitializedItems)
            {
                // Removing by item ID also drops the trigger and generator setup added on execute.
                var removeCommand = new RemoveItem(item.ItemID, item.IsValid());
                commandList.Add(removeCommand);
            }

            communicator.ExecuteMultipleCommands(commandList);
        }

        /// <summary>
        ///     Returns an HTML formatted description of the command (used as a tooltip text with
        ///     undo and redo buttons).
        /// </summary>
        /// <returns>HTML formatted description of the command.</returns>
        public override string GetDescription()
        {
            var desc = new System.Text.StringBuilder();
            desc.AppendLine("");
            foreach (var item in mInitializedItems)
            {
                desc.AppendLine(ToolTipUtils.GetFormattedToolTip(Resources.AddFrameCommand + " \"" + item.Frame.Name + "\""));
            }

            return desc.ToString();
        }

        /// <summary>
        ///     Updates all frame objects with the new database.
        /// </summary>
        /// <param name="dbAdapter">Holds the database access object if an database is used. Otherwise the object is null.</param>
        public override void DataBaseChanged(DatabaseAdapter dbAdapter)
        {
            foreach (var listitem in mInitializedItems)
            {
                listitem.UpdateDBConnection(dbAdapter);
            }
        }

        private readonly IGClipboardDataContainer mDropData;
        private readonly IList<SendListItem> mInitializedItems;
        private readonly ConfigurationModel mModel;
        private readonly decimal mFirstItemPosition;
        private readonly decimal mItemPositionStep;
    }
}
