using System.Collections.Generic;

using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.Persistence;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Controller.RuntimeCommands;

using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    /// <summary>
    /// This guicommand deletes the itemToDelete from the model and all connected objects like the signalgenerators
    /// for the ExecuteOnModel Part, for the communication resources (usually signal generators) 
    /// from the runtime part will be removed.
    /// 
    /// Undo is implemented by restoring the item to the send list and recreating the resources bound
    /// to the item in can runtime.
    /// </summary>
    class DeleteItem : GUICommandWithDisposable
    {

        /// <summary>
        /// This contructor creates a new delete guicommand, which can be executed, then
        /// </summary>
        /// <param name="itemToDelete">The item in the model, which is to about to be deleted</param>
        /// <param name="model">The model to delete the item from</param>
        internal DeleteItem(SendListItem itemToDelete, ConfigurationModel model)
        {
            mItemToDelete = itemToDelete;
            mModel = model;
            // Starts empty so undo has a valid list to pass along even when the frame has no
            // database entry.
            mStoredSignalSettings = new List<SignalSettingsPersistor>(); // generate empty archiver
        }

        /// <summary>
        /// Execute, delete the item from model, when the frame is linked to a database, store its connected signal settings
        /// </summary>
        public override void ExecuteOnModel()
        {
            // Removed before the signal settings are captured; undo adds the item back first and
            // then restores the settings, the reverse order.
            this.mModel.RemoveItem(this.mItemToDelete);
            // Only frames linked to a database get their signal settings overwritten, so only they
            // need the settings saved and resources handed over.
            if (this.mItemToDelete.Frame.FrameDBEntry != null)
            {
                // store the state of the signals, because they are overwritten be the actual database and
                // we need to restore them on undo
                this.mStoredSignalSettings =
                    SignalSettingsPersistor.CreateSignalSettingsPersistorsForFrame(this.mItemToDelete.Frame, this.mModel.SignalGeneratorAccess);
                
                // This adds to the command's own ResourcesToDispose and passes it to the model for
                // removal; on undo the same list goes back to the model and is then cleared.
                ResourcesToDispose.Add(this.mItemToDelete.GetDisposableResource());
                this.mModel.RemoveDisposableResource(ResourcesToDispose);
            }
        }

        /// <summary>
        /// Undo, restore the item with the help of the desdriptive methods of the send list items and restore
        /// the stored signal settings
        /// 
        /// </summary>
        public override void UndoOnModel()
        {
            this.mModel.AddItem(this.mItemToDelete);
            if (this.mItemToDelete.Frame.FrameDBEntry != null)
            {
                // restore the signal settings that were overwritten by db settings
                SignalSettingsPersistor.RestoreSignalSettingsToFrame(
                        this.mStoredSignalSettings, this.mItemToDelete.Frame, this.mModel.SignalGeneratorAccess);

                this.mModel.AddDisposableResource(ResourcesToDispose);
                // Cleared after being handed back, so a redo adds the item's resource once and not
                // twice.
                ResourcesToDispose.Clear();
            }
        }

        /// <summary>
        /// Short description for undo menu, will include the name of the frame removed.
        /// </summary>
        /// <returns>Short description for the undo menu</returns>
        public override string GetDescription()
        {
            return Util.ToolTipUtils.GetFormattedToolTip( Properties.Resources.DeleteItemCommand + " \"" + this.mItemToDelete.Frame.Name + "\"");
        }

        /// <summary>
        /// This method initiates the deletion of the send list item on the runtime part. the item is identified by its item id.
        /// </summary>
        /// <param name="communicator">The object controlling the communication and holding a reference to the runtimepart</param>
        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            // The runtime item is found only by its item ID; the model removal happens separately
            // in ExecuteOnModel.
            communicator.ExecuteCommand(new RemoveItem(this.mItemToDelete.ItemID, this.mItemToDelete.IsValid()));
        }

        /// <summary>
        /// This method is responsible for resetting the state in the runtime part in undo case. For that purpose a list of commands is assembled
        /// which reset the item to its original state. This includes AddFrame, ChangeFrameProperties, TriggerCondition, as well as SignalGenerator
        /// configuration commands.
        /// </summary>
        /// <param name="communicator"></param>
        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            // command list to restore the settings in the runtime part
            List<ICommand> commandList = new List<ICommand>();

            // a frame can only be added without additional settings, so add the frame data to the list
            ICommand addFrame = AddFrameCommandFactory.GetAddCommandForFrame(this.mItemToDelete.Frame, this.mItemToDelete.ItemID, this.mItemToDelete.IsValid());
            // Order matters: the frame has to exist in runtime before its trigger and generators
            // can be attached.
            commandList.Add(addFrame);

            // we need to restore the trigger condition of the item to config trigger mode of the frame in runtime part, therefore we just reuse the change
            // the commands provided by the change trigger type class.
            ICommand changeTrigger = ChangeTriggerType.GetRuntimeCommandToAddTriggerCondition(this.mItemToDelete.TriggerCondition, this.mItemToDelete);
            commandList.Add(changeTrigger);

            // we need to restore the signal generators 
            List<ICommand>  signalGeneratorCreationCommands = SignalGeneratorHelper.CreateSignalGeneratorConfigurationCommands(mItemToDelete, communicator);
            commandList.AddRange(signalGeneratorCreationCommands);

            // all the above mentioned commands are executed in one big step
            communicator.ExecuteMultipleCommands(commandList);
        }

       

        /// <summary>
        /// Registers a database change; changes the model and sends the appropriate commands via the communicator
        /// </summary>
        /// <param name="dbAdapter">The database change</param>
        public override void DataBaseChanged(DatabaseAdapter dbAdapter)
        {
            // update the database connection inside the item. this will also update all its elements. fix for bug ANLYZA429-85.
            this.mItemToDelete.UpdateDBConnection(dbAdapter);
        }

        private SendListItem mItemToDelete;

        private ConfigurationModel mModel;
        private List<SignalSettingsPersistor> mStoredSignalSettings;


    }
}
