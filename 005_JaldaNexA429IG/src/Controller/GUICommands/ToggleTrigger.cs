using System;

using JaldaNex.Miscellaneous.InteractiveGenerator;

using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;

using JaldaNex.A429.IG.Controller.RuntimeCommands;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    /// <summary>
    /// This command toggles the trigger type state between e.g. active/pause for cyclics and trigger now for 
    /// manual triggering.
    /// When the item has manual trigger enabled, this command will be only executed on model, 
    /// but not at all in the runtimepart, because after the manual trigger
    /// has send the message, thenthe trigger will go back into pause mode.
    /// </summary>
    class ToggleTrigger : GUICommandWithoutDisposable
    {
        /// <summary>
        /// Contructor for the command
        /// </summary>
        /// <param name="itemToTrigger">The item for with the trigger condition should change is affected</param>
        internal ToggleTrigger(SendListItem itemToTrigger)
        {
            this.mSendListItemToTrigger = itemToTrigger;
            // Saved once, so both execute and undo set an absolute state and do not flip the
            // current one. Repeated redo therefore always ends in the same state.
            this.mOldTriggerState = itemToTrigger.TriggerCondition.IsActive;
        }


        /// <summary>
        /// because for manual trigger no callback iss send, save this attribute here.
        /// </summary>
        /// <returns></returns>
        public override bool ModifiesConfiguration()
        {
            // A manual trigger never changes stored configuration; it only sends once.
            ManualTrigger man = this.mSendListItemToTrigger.TriggerCondition as ManualTrigger;
            if (man != null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The toggle trigger command will only be executed on the model, when the trigger currently is manual,
        /// because we don not need any change in this case at all (not even via communicator)
        /// </summary>
        public override void ExecuteOnModel()
        {
            ManualTrigger man = this.mSendListItemToTrigger.TriggerCondition as ManualTrigger;
            if (man != null)
            {
                // Manual triggers keep their active flag unchanged; the runtime part still sends
                // once in ExecuteOnCommunicator.
                return;
            }
            this.mSendListItemToTrigger.TriggerCondition.IsActive = !this.mOldTriggerState;
        }

        /// <summary>
        /// Toggles the send item's activity state in the runtime part
        /// </summary>
        /// <param name="communicator">The communicator object used for communication</param>
        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            ICommand cmd = null;
            switch (this.mSendListItemToTrigger.TriggerCondition.Type)
            {
                // manual trigger is always inactive so allways trigger if the signal is toggled
                case TriggerType.Manual:
                {
                    // Sent on every execution, including redo, so a redo sends the frame once
                    // more.
                    cmd = new TriggerNow(mSendListItemToTrigger.ItemID, mSendListItemToTrigger.IsValid());
                    break;
                }
                case TriggerType.Periodic:
                {
                    PeriodicTrigger periodic = (PeriodicTrigger)this.mSendListItemToTrigger.TriggerCondition;
                    // The target state comes from the value saved in the constructor, the same one
                    // the model uses.
                    cmd = new TriggerCyclic(this.mSendListItemToTrigger.ItemID, periodic.PeriodInMilliseconds, !this.mOldTriggerState, mSendListItemToTrigger.IsValid());
                    break;
                }
                case TriggerType.Invalid:
                default:
                    // An invalid trigger type is rejected instead of being ignored.
                    throw new InvalidOperationException("Invalid trigger type cannot be activated!");
            }
            communicator.ExecuteCommand(cmd);
        }

        /// <summary>
        /// This methods sets the trigger to the state stored in the constructor, that means, it will be toggle in comparison to execute.
        /// </summary>
        public override void UndoOnModel()
        {
            this.mSendListItemToTrigger.TriggerCondition.IsActive = this.mOldTriggerState;
        }


        /// <summary>
        /// This methods sets the trigger to the state stored in the constructor, that means, it will be toggle in comparison to execute.
        /// </summary>
        /// <param name="communicator">The communicator object used for communication</param>
        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            ICommand cmd = null;
            switch (this.mSendListItemToTrigger.TriggerCondition.Type)
            {
                // manual trigger is always inactive, so there is nothing to undo
                case TriggerType.Manual:
                    {
                        // A frame that was already sent cannot be taken back, so a manual trigger
                        // has nothing to undo in runtime.
                        return;
                    }
                case TriggerType.Periodic:
                    {
                        PeriodicTrigger periodic = (PeriodicTrigger)this.mSendListItemToTrigger.TriggerCondition;
                        cmd = new TriggerCyclic(this.mSendListItemToTrigger.ItemID, periodic.PeriodInMilliseconds, this.mOldTriggerState, mSendListItemToTrigger.IsValid());
                        break;
                    }
                case TriggerType.Invalid:
                default:
                    throw new InvalidOperationException("Invalid trigger type cannot be activated!");
            }
            communicator.ExecuteCommand(cmd);
        }

        protected override string GetDescription()
        {
            return Util.ToolTipUtils.GetFormattedToolTip( Properties.Resources.ToggleTriggerCommand + " \"" + this.mSendListItemToTrigger.Frame.Name + "\"");
        }

        private JaldaNex.A429.IG.Model.SendItemList.SendListItem mSendListItemToTrigger;

        private bool mOldTriggerState;
    }
}
