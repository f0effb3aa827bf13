/*
 * Builds a sidebar list for one channel and keeps its rows in step with system variables named
 * "VTS::" + channel name + "::" + value name. The list can hold an optional trigger group, with a
 * configure link plus per-trigger event and counter labels, and an optional group of FPGA user
 * values. The constructor records each FPGA row as a tuple of name, list item and value type.
 * UpdateChannelState reads the variables into the rows and caches the latest trigger states, and
 * lvController_ControlAction writes user edits back. The trigger dialog works on that cached
 * state, so the configure link does nothing until a channel state with at least one trigger has
 * arrived. Derived views add behaviour through HandleSpecificActions and
 * UpdateSpecificChannelState, which both run after the shared trigger handling.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews
{
    internal class UserValuePropertyView : PropertyView
    {
        #region Fields
        /// <summary>
        /// Indexed by trigger number minus one. An entry stays null when HasProperty rejects its
        /// name, and the array itself stays null when there are no triggers.
        /// </summary>
        private readonly MGUIListViewItemLabel[] mLblEventCounts;
        private readonly MGUIListViewItemLabel[] mLblEvents;
        /// <summary>
        /// Null when there are no triggers; action handling compares the clicked item against it by
        /// reference.
        /// </summary>
        private readonly MGUIListViewItemLinkLabel mLlConfigureTriggers;
        /// <summary>
        /// Holds one tuple per FPGA row: the variable suffix, the list item and the value type.
        /// Actions search it by item reference, and updates walk all of it.
        /// </summary>
        private readonly List<Tuple<string, MGUIListViewItem, SVValueType>> mFPGAItems;
        private readonly int mNumTriggers;
        
        /// <summary>
        /// Trigger states from the latest channel state. They are handed to the trigger dialog and
        /// may have Started cleared before it opens.
        /// </summary>
        private List<IVTSTriggerState> mLastReceivedTriggerSettings;
        private CodeGenManager mCodeGenManager;
        #endregion

        /// <summary>
        /// With numTriggers left at 0, no trigger rows are built. With hideUserValues set to true,
        /// the FPGA group is skipped even when values are configured.
        /// </summary>
        public UserValuePropertyView(PropertyViewConfig config, int numTriggers = 0, bool hideUserValues=false)
            : base(config.ChannelName, config.ListviewController, config.SysvarProvider, config.VtsInterface, config.Values, config.ChannelStateService)
        {
            mCodeGenManager = config.CodeGenManager;

            mNumTriggers = numTriggers;

            // With no triggers, the label arrays and the link stay null. UpdateChannelState avoids
            // them by checking mNumTriggers first.
            if (mNumTriggers > 0)
            {
                ListViewGroup lvGrTriggers = config.ListviewController.AddGroup(SidebarStrings.VT1004GroupTriggers);

                mLlConfigureTriggers =new MGUIListViewItemLinkLabel(SidebarStrings.ConfigureTriggersName, SidebarStrings.ConfigureTriggersButton, false);
                config.ListviewController.AddItem(mLlConfigureTriggers, lvGrTriggers);

                mLblEvents = new MGUIListViewItemLabel[mNumTriggers];
                mLblEventCounts = new MGUIListViewItemLabel[mNumTriggers];

                for (int i = 0; i < numTriggers; i++)
                {
                    // Numbers are 1-based, so i = 0 produces the name for trigger 1. The same name
                    // later serves as the variable suffix when the label is refreshed.
                    string eventName = string.Format(SidebarStrings.TriggerEvents, i + 1);
                    if (HasProperty(eventName))
                    {
                        mLblEvents[i] = new MGUIListViewItemLabel(eventName, "");
                        config.ListviewController.AddItem(mLblEvents[i], lvGrTriggers);
                    }

                    string countName = string.Format(SidebarStrings.TriggerEventCounters, i + 1);
                    if (HasProperty(countName))
                    {
                        mLblEventCounts[i] = new MGUIListViewItemLabel(countName, "");
                        config.ListviewController.AddItem(mLblEventCounts[i], lvGrTriggers);
                    }
                }
            }

            // The list is always created, so the update and action loops simply do nothing when no
            // FPGA row exists.
            mFPGAItems = new List<Tuple<string, MGUIListViewItem, SVValueType>>();
            if (config.FPGAValues != null && config.FPGAValues.Count > 0 && !hideUserValues)
            {
                ListViewGroup lvGrUserValues = config.ListviewController.AddGroup(SidebarStrings.GroupFPGA);

                MGUIListViewItemTextBox lviTb;
                MGUIListViewItemCheckBox lviCb;
                MGUIListViewItemLabel lviL;
                foreach (Database.VTSInfo.VTValueInfo fpgaValue in config.FPGAValues)
                {
                    // Read-only values become labels. Integer and boolean labels use the default
                    // constructor, and every other type passes an extra argument of 6.
                    if (fpgaValue.IsReadonly)
                    {
                        if ((fpgaValue.Type == SVValueType.Integer || fpgaValue.Type == SVValueType.Boolean))
                        {
                            lviL = new MGUIListViewItemLabel(fpgaValue.Name, "");
                        }
                        else
                        {
                            lviL = new MGUIListViewItemLabel(fpgaValue.Name, "", 6);
                        }
                        config.ListviewController.AddItem(lviL, lvGrUserValues);
                        mFPGAItems.Add(new Tuple<string, MGUIListViewItem, SVValueType>(fpgaValue.Name, lviL, fpgaValue.Type));
                    }
                    else
                    {
                        // Editable booleans get a checkbox and integers a text box flagged true.
                        // Any other type falls to a text box flagged false.
                        switch (fpgaValue.Type)
                        {
                            case SVValueType.Boolean:
                                lviCb = new MGUIListViewItemCheckBox(fpgaValue.Name);
                                config.ListviewController.AddItem(lviCb, lvGrUserValues);
                                mFPGAItems.Add(new Tuple<string, MGUIListViewItem, SVValueType>(fpgaValue.Name, lviCb, fpgaValue.Type));
                                break;
                            case SVValueType.Integer:
                                lviTb = new MGUIListViewItemTextBox(fpgaValue.Name, "", true);
                                config.ListviewController.AddItem(lviTb, lvGrUserValues);
                                mFPGAItems.Add(new Tuple<string, MGUIListViewItem, SVValueType>(fpgaValue.Name, lviTb, fpgaValue.Type));
                                break;
                            default:    // SVValueType.Double
                                lviTb = new MGUIListViewItemTextBox(fpgaValue.Name, "", false);
                                config.ListviewController.AddItem(lviTb, lvGrUserValues);
                                mFPGAItems.Add(new Tuple<string, MGUIListViewItem, SVValueType>(fpgaValue.Name, lviTb, fpgaValue.Type));
                                break;
                        }
                    }
                }
            }
        }

		
        /// <summary>
        /// Finds the row whose item is the changed control and writes its value to the matching
        /// variable. For text boxes the value must lie within the variable's min and max. With min
        /// 0, max 100 and an entry of 150, the method requests a channel update and shows an error
        /// built from 0 and 100 instead of writing.
        /// </summary>
        protected void HandleFPGAActions(MGUIListViewItem lvi)
        {
            // The hint is switched on before any write. The break inside the loop only leaves the
            // foreach, so the reset at the end still runs.
            mCodeGenManager.SetUserValueHint(true);

            foreach (Tuple<string, MGUIListViewItem, SVValueType> item in mFPGAItems)
            {
                if (item.Item2 == lvi)
                {
                    LastUsedControl = item.Item2;
                    if (item.Item2.Control is MGUITextBox)
                    {
                        string sv = "VTS::" + Name + "::" + item.Item1;
                        double min = SVProvider.GetSVMinValue(sv);
                        double max = SVProvider.GetSVMaxValue(sv);
                        double value = (item.Item2.Control as MGUITextBox).Value;
                        if (value < min || value > max)
                        {
                            RequestChannelUpdate();
                            LvController.SetError(lvi.Control, String.Format(ErrorMessages.ValueOutOfBounds, min, max));
                            break;
                        }
                        else
                        {
                            if (item.Item3 == SVValueType.Integer)
                            {
                                // The cast truncates toward zero, so an entry of 3.7 writes 3.
                                SVProvider.SetSVValueInteger(sv, (long)value);
                            }
                            else
                            {
                                SVProvider.SetSVValueDouble(sv, value);
                            }
                        }
                    }
                    else if (item.Item2.Control is MGUICheckBox)
                    {
                        bool value = (item.Item2.Control as MGUICheckBox).Checked;
                        SVProvider.SetSVValueBool("VTS::" + Name + "::" + item.Item1, value);
                    }
                    break;
                }
            }
            mCodeGenManager.SetUserValueHint(false);
        }
		

        protected virtual void HandleSpecificActions(MGUIListViewItem lvi)
        {
            // if needed, implement in derived property view
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket all the row changes, including those made by the
        /// derived hook.
        /// </summary>
        public override void UpdateChannelState(IChannelState chState)
        {
            LvController.BeginUpdate();

            
            if (mNumTriggers > 0)
            {
                // we cannot use chState.Triggers here, because TTCAN device subclasses IChannelState to provide more Trigger Values
                for (int i = 0; i < mNumTriggers; i++)
                {
                    // Null entries belong to trigger properties that HasProperty rejected in the
                    // constructor.
                    if (mLblEvents[i] != null)
                    {
                        (mLblEvents[i].Control as MGUILabel).Value = SVProvider.GetSVValueInteger("VTS::" + Name + "::" + mLblEvents[i].Name);
                    }
                    if (mLblEventCounts[i] != null)
                    {
                        (mLblEventCounts[i].Control as MGUILabel).Value = SVProvider.GetSVValueDouble("VTS::" + Name + "::" + mLblEventCounts[i].Name);
                    }
                }

                // Cached only when triggers exist, which is the condition the configure link later
                // relies on.
                mLastReceivedTriggerSettings = chState.Triggers;
            }

			
            UpdateFPGASysvars();
			

            UpdateSpecificChannelState(chState);
            LvController.EndUpdate();
        }

		
        /// <summary>
        /// Each value is read as a double whatever its type: booleans become 1 or 0, and an
        /// unmatched type leaves 0. A checkbox is then checked only when the value truncates to 1.
        /// </summary>
        protected void UpdateFPGASysvars()
        {
            foreach (Tuple<string, MGUIListViewItem, SVValueType> item in mFPGAItems)
            {
                string svName = item.Item1;
                MGUIListViewItem lvi = item.Item2;
                double value = 0;
                if (item.Item3 == SVValueType.Boolean)
                {
                    value = SVProvider.GetSVValueBool("VTS::" + Name + "::" + svName) ? 1 : 0;
                }
                else if (item.Item3 == SVValueType.Integer)
                {
                    value = SVProvider.GetSVValueInteger("VTS::" + Name + "::" + svName);
                }
                else if (item.Item3 == SVValueType.Double)
                {
                    value = SVProvider.GetSVValueDouble("VTS::" + Name + "::" + svName);
                }

                if (lvi.Control is MGUILabel)
                {
                    (lvi.Control as MGUILabel).Value = value;
                }
                else if (lvi.Control is MGUITextBox)
                {
                    (lvi.Control as MGUITextBox).Value = value;
                }
                else if (lvi.Control is MGUICheckBox)
                {
                     (lvi.Control as MGUICheckBox).Checked = (int)value == 1;
                }
            }

        }
		

        protected virtual void UpdateSpecificChannelState(IChannelState chState)
        {
            // if needed, implement in derived property view
        }


        /// <summary>
        /// Routes a list action to the trigger dialog, the derived hook and the FPGA handler, in
        /// that order.
        /// </summary>
        protected override void lvController_ControlAction(object sender, EventArgs e)
        {
            MGUIListViewItem lvi = sender as MGUIListViewItem;

            // Senders that are not list items are ignored before any state changes.
            if (lvi == null)
            {
                // no active control: do nothing.
                return;
            }

            LastUsedControl = lvi;
            // Errors are cleared first, so an earlier out-of-range message disappears once any
            // control is used again.
            LvController.ClearErrors();

            if (lvi == mLlConfigureTriggers && mLastReceivedTriggerSettings != null && mLastReceivedTriggerSettings.Count > 0)
            {
                // While online, every cached trigger is marked not started before the dialog
                // opens.
                if (LvController.IsOnline)
                {
                    foreach (IVTSTriggerState triggerState in mLastReceivedTriggerSettings)
                    {
                        triggerState.Started = false;
                    }
                }

                using (var dialog = new TriggerDialog(mLastReceivedTriggerSettings))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Basic and extended parameters are sent only for the parts the dialog
                        // marks as modified. A trigger that should run is started. A trigger that
                        // was started but should no longer run has its started flag reset through
                        // the channel service.
                        foreach (var dt in dialog.DisplayTriggers)
                        {
                            if (dt.ModifiedBasic)
                            {
                                VTSInterface.SetTriggerParams("VTS::" + Name, (uint)dt.Index, dt.SourceChannel, dt.EdgeType);
                            }
                            if (dt.ModifiedAdvanced)
                            {
                                VTSInterface.SetTriggerParamsEx("VTS::" + Name, (uint)dt.Index, dt.MinPulseWidth, dt.RestartTime, dt.PreTriggers, dt.RestartTriggers, dt.ThresholdEventCount, dt.ExtSettings);
                            }
                            if (dt.ShouldBeStarted)
                            {
                                VTSInterface.StartTrigger("VTS::" + Name, (uint)dt.Index);
                            }
                            if (!dt.ShouldBeStarted && dt.Started)
                            {
                                ChannelService.ResetTriggerStartedFlag("VTS::" + Name, (uint)dt.Index);
                            }
                        }
                    }
                }
            }

            // Every action reaches both handlers, including a click on the configure link. For
            // such items the FPGA handler finds no row but still toggles the hint on and off.
            HandleSpecificActions(lvi);
			
            HandleFPGAActions(lvi);
			
        }
    }
}
