/*
 * Swaps the trigger condition of a send list item as an undoable command. The model step assigns a
 * stored copy of the new or old condition. The communicator step turns that same condition into
 * one runtime trigger command through a static mapping that other code can also call.
 */
using System;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Util;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
    internal class ChangeTriggerType : GUICommandWithoutDisposable
    {
        private SendListItem mSendListItemToChange;
        private TriggerConditionBase mNewTriggerCondition;
        private TriggerConditionBase mOldTriggerCondition;

        #region Constructors
        internal ChangeTriggerType(SendListItem itemToChange, TriggerConditionBase newTriggerCondition)
        {
            // Both conditions are deep-copied at construction, so later edits to the item's
            // condition or to the caller's object do not change what execute and undo apply.
            // Execute and undo then assign the stored copy itself to the item.
            mOldTriggerCondition = TriggerConditionBase.DeepCopy(itemToChange.TriggerCondition);
            mNewTriggerCondition = TriggerConditionBase.DeepCopy(newTriggerCondition);
            mSendListItemToChange = itemToChange;
        }
        #endregion

        public override void ExecuteOnModel()
        {
            mSendListItemToChange.TriggerCondition = mNewTriggerCondition;
        }

        public override void ExecuteOnCommunicator(CANwinCommunicator communicator)
        {
            ICommand addTrigger = GetRuntimeCommandToAddTriggerCondition(mNewTriggerCondition, mSendListItemToChange);
            communicator.ExecuteCommand(addTrigger);
        }

        public override void UndoOnModel()
        {
            mSendListItemToChange.TriggerCondition = mOldTriggerCondition;
        }

        public override void UndoOnCommunicator(CANwinCommunicator communicator)
        {
            ICommand addTrigger = GetRuntimeCommandToAddTriggerCondition(mOldTriggerCondition, mSendListItemToChange);
            communicator.ExecuteCommand(addTrigger);
        }

        /// <summary>
        /// Maps a condition to one runtime command. A manual trigger with a key gives TriggerOnKey
        /// with the key code cast to uint. A periodic one gives TriggerCyclic; for example,
        /// PeriodInMilliseconds 100 yields a cyclic trigger of 100 with the condition's active
        /// flag. Each command gets the item ID and IsValid as read at this call. The as-casts rely
        /// on Type matching the condition's actual class.
        /// </summary>
        internal static ICommand GetRuntimeCommandToAddTriggerCondition(TriggerConditionBase triggerCondition, SendListItem item)
        {
            ICommand cmd = null;

            switch (triggerCondition.Type)
            {
                case TriggerType.Manual:
                    ManualTrigger triggerOnKeyVKeyCode = triggerCondition as ManualTrigger;
                    if (triggerOnKeyVKeyCode.HasTriggerKey)
                    {
                        cmd = new TriggerOnKey(item.ItemID, (uint)triggerOnKeyVKeyCode.KeyCode, triggerOnKeyVKeyCode.IsActive, item.IsValid());
                    }
                    else
                    {
                        // The user need to trigger the CAPL variable directly.
                        cmd = new RemoveAllTriggers(item.ItemID, item.IsValid());
                    }
                    break;
                case TriggerType.Periodic:
                    PeriodicTrigger periodic = triggerCondition as PeriodicTrigger;
                    cmd = new TriggerCyclic(item.ItemID, periodic.PeriodInMilliseconds, periodic.IsActive, item.IsValid());
                    break;
                // Invalid and any other type throw InvalidOperationException instead of returning
                // a null command.
                case TriggerType.Invalid:
                default:
                    throw new InvalidOperationException("Cannot set invalid trigger type for send list item!");
            }

            return cmd;
        }

        protected override string GetDescription()
        {
            return ToolTipUtils.GetFormattedToolTip(Resources.ChangeTriggerTypeCommand + " \"" + mSendListItemToChange.Frame.Name + "\"");
        }
    }
}
