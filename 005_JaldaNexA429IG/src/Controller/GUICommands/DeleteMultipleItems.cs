/*
 * Wraps one DeleteItem per given send list item so that a multi-row delete can be executed and
 * undone as one command. The children are built in the constructor from the list and the shared
 * ConfigurationModel, so later changes to the input list have no effect. ExecuteOnModel adds each
 * executed child to ResourcesToDispose, and UndoOnModel clears that collection after restoring the
 * items. Database changes are passed on to every child.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class DeleteMultipleItems : GUICommandWithDisposable
    {
        #region constructor
        public DeleteMultipleItems(List<SendListItem> items, ConfigurationModel model)
        {
            this.deleteCommands = new List<DeleteItem>();
            DeleteItem deleteItem;
            // An empty list yields a command whose every step does nothing.
            foreach (var item in items)
            {
                deleteItem = new DeleteItem(item, model);
                this.deleteCommands.Add(deleteItem);
            }
        }
        #endregion

        #region implementation
        public override void ExecuteOnModel()
        {
            if (this.deleteCommands != null)
            {
                foreach (var deleteItem in this.deleteCommands)
                {
                    deleteItem.ExecuteOnModel();
                    // Each child is registered only after its own delete has run on the model.
                    ResourcesToDispose.Add(deleteItem); // implements IDisposable
                }
            }
        }

        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            if (this.deleteCommands != null)
            {
                foreach (var deleteItem in this.deleteCommands)
                {
                    deleteItem.ExecuteOnCommunicator(communicator);
                }
            }
        }

        public override void UndoOnModel()
        {
            if (this.deleteCommands != null)
            {
                foreach (var deleteItem in this.deleteCommands)
                {
                    deleteItem.UndoOnModel();
                }
                // Cleared only after every child has restored its item, so none of the restored
                // children remains listed for disposal.
                ResourcesToDispose.Clear();
            }
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            if (this.deleteCommands != null)
            {
                foreach (var deleteItem in this.deleteCommands)
                {
                    deleteItem.UndoOnCommunicator(communicator);
                }
            }
        }

        public override string GetDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("");
            foreach (var deleteItem in this.deleteCommands)
            {
                builder.AppendLine(deleteItem.GetDescription());
            }
            return builder.ToString();
        }

        public override void DataBaseChanged(DatabaseAdapter dbAdapter)
        {
            // Passes the new adapter to each child in list order.
            foreach (var deleteItem in this.deleteCommands)
            {
                deleteItem.DataBaseChanged(dbAdapter);
            }
        }
        #endregion

        #region fields
        /// <summary>
        /// All delete commands in this command.
        /// </summary>
        private List<DeleteItem> deleteCommands;
        #endregion
    }
}
