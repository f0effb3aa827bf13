/*
 * Bundles several ChangeItemPosition commands into one undoable GUI command.
 * AddSendListItemPositionChange must fill the list before the command runs. Each execute, undo and
 * description method then forwards to every child in insertion order. Model and communicator steps
 * are separate calls, so the caller decides their order. The combined undo and redo texts start
 * with an empty line and give each child's text its own line.
 */
using System.Collections.Generic;
using System.Text;

using JaldaNex.A429.IG.Model.SendItemList;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class ChangePositionOfMultipleItems : GUICommandWithoutDisposable
    {
        #region constructor
        public ChangePositionOfMultipleItems()
        {
            this.changeItemPositionCommands = new List<ChangeItemPosition>();
        }
        #endregion

        /// <summary>
        /// Adds a item and a new position for this item.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="position"></param>
        public void AddSendListItemPositionChange(SendListItem item, decimal position)
        {
            // Each call adds one child; the same item may be added more than once, and later
            // entries are applied after earlier ones.
            this.changeItemPositionCommands.Add(new ChangeItemPosition(item, position));
        }

        #region implementation
        public override void ExecuteOnModel()
        {
            // With no children added, this does nothing.
            foreach (var changeItemPosition in this.changeItemPositionCommands)
            {
                changeItemPosition.ExecuteOnModel();
            }
        }

        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            foreach (var changeItemPosition in this.changeItemPositionCommands)
            {
                changeItemPosition.ExecuteOnCommunicator(communicator);
            }
        }

        public override void UndoOnModel()
        {
            // Undo runs front to back, in the same order as ExecuteOnModel, not in reverse.
            foreach (var changeItemPosition in this.changeItemPositionCommands)
            {
                changeItemPosition.UndoOnModel();
            }
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            foreach (var changeItemPosition in this.changeItemPositionCommands)
            {
                changeItemPosition.UndoOnCommunicator(communicator);
            }
        }

        public override string GetRedoDescription()
        {
            StringBuilder builder = new StringBuilder();
            // The empty first line precedes the per-item lines; two children give "\nA\nB\n".
            builder.AppendLine("");
            foreach (var changeItemPosition in this.changeItemPositionCommands)
            {
                builder.AppendLine(changeItemPosition.GetRedoDescription());
            }
            return builder.ToString();
        }

        public override string GetUndoDescription()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("");
            foreach (var changeItemPosition in this.changeItemPositionCommands)
            {
                builder.AppendLine(changeItemPosition.GetUndoDescription());
            }
            return builder.ToString();
        }

        // not used.
        protected override string GetDescription()
        {
            // Both description methods that would call this are overridden, so this class never
            // uses it.
            return "";
        }
        #endregion

        #region fields
        /// <summary>
        /// All position change commands in this command.
        /// </summary>
        private List<ChangeItemPosition> changeItemPositionCommands;
        #endregion
    }
}
