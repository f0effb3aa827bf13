/*
 * Builds the property list for one module channel: measurement readouts, curve type, stimulation
 * start and stop, a row output mask, PWM output settings and a waveform bitstream. The constructor
 * creates the groups and items, leaving some items null when the channel lacks the matching
 * property or, for the mask switch, when its index is below 4. HandleSpecificActions matches the
 * changed item against each field and writes the value through VTSInterface, SVProvider or a
 * sysvar helper, flagging the item on failure. UpdateSpecificChannelState copies state and system
 * variables back into the controls. A bitstream load begun here is finished later by
 * ProcessAsyncRequestResponse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    internal class VT2832ChannelPropertyView : UserValuePropertyView
    {
        private readonly MGUIListViewItemComboBox mCbxCurveType;

        /// <summary>
        /// Names of every channel in the module, captured once in the constructor so
        /// RequestChannelUpdate can ask for the state of all of them.
        /// </summary>
        private readonly List<string> mChannelNames;

        //Items
        private readonly MGUIListViewItemCheckBox mChxOutputMask1;

        private readonly MGUIListViewItemCheckBox mChxOutputMask2;
        private readonly MGUIListViewItemCheckBox mChxOutputMask3;
        private readonly MGUIListViewItemCheckBox mChxOutputMask4;
        /// <summary>
        /// Fifth mask bit; created only for channel index 4 or higher, so it stays null on lower
        /// channels and the mask code checks for that.
        /// </summary>
        private readonly MGUIListViewItemCheckBox mChxOutputMaskSwitch;
        private readonly MGUIListViewItemCheckBox mChxStimActive;
        private readonly MGUIListViewItemLabel mLblCurrent;
        private readonly MGUIListViewItemLabel mLblVoltage;
        private readonly MGUIListViewItemLinkLabel mLlStartStim;
        private readonly MGUIListViewItemLinkLabel mLlStopStim;
        private readonly MGUIListViewItemLinkLabel mLlWfBitstream;
        private readonly MGUIListViewItemTextBox mTbxDutyCycle;
        private readonly MGUIListViewItemTextBox mTbxFrequency;
        private readonly MGUIListViewItemTextBox mTbxPWMStartDelay;
        private readonly MGUIListViewItemTextBox mTbxPause;
        private readonly MGUIListViewItemTextBox mTbxRepeats;
        private readonly MGUIListViewItemTextBox mTbxTimeInc;
        private readonly MGUIListViewItemTextBox mTbxWfRepeats;
        private readonly MGUIListViewItemTextBox mTbxWfStartDelay;
        private readonly MGUIListViewItemTextBox mTbxWfStartPoint;
        /// <summary>
        /// Pending bitstream load, set when a file is chosen and consumed by
        /// ProcessAsyncRequestResponse; null when no load is outstanding or the load call failed at
        /// once.
        /// </summary>
        private FileLoadRequest mCurLoadRequest;

        public VT2832ChannelPropertyView(PropertyViewConfig config) : base(config)
        {
            mChannelNames = Enumerable.ToList(Enumerable.Select(config.ModuleInfo.Channels, ch => ch.Name));

            var curGroup = config.ListviewController.AddGroup(Resources.Strings.SidebarStrings.GroupMeasurement);
            var outGroup = config.ListviewController.AddGroup(Resources.Strings.SidebarStrings.VT2516GroupOutSettings);
            var pwmGroup = config.ListviewController.AddGroup(Resources.Strings.SidebarStrings.VT2832GroupMask);
            var maskGroup = config.ListviewController.AddGroup(Resources.Strings.SidebarStrings.VT2516GroupPWMOut);
            var wfGroup = config.ListviewController.AddGroup(Resources.Strings.SidebarStrings.VT2516GroupBitstream);

            // Voltage and current readouts, like the stimulation flag below, exist only when the
            // channel reports the matching property; otherwise the field stays null.
            if (HasProperty("CurVoltage"))
            {
                mLblVoltage = new MGUIListViewItemLabel(SidebarStrings.CurVoltage, "V", 3);
                config.ListviewController.AddItem(mLblVoltage, curGroup);
            }

            if (HasProperty("CurCurrent"))
            {
                mLblCurrent = new MGUIListViewItemLabel(SidebarStrings.CurCurrent, "A", 3);
                config.ListviewController.AddItem(mLblCurrent, curGroup);
            }

            // The integer in each pair is the value passed to SetCurveType; the list holds 0, 1
            // and 3, with no entry for 2.
            var curveTypeList = new List<Tuple<string, int>>
                {
                    new Tuple<string, int>(SidebarStrings.CurveType_a, 0),
                    new Tuple<string, int>(SidebarStrings.CurveType_b, 1),
                    new Tuple<string, int>(SidebarStrings.CurveType_d, 3)
                };
            mCbxCurveType = new MGUIListViewItemComboBox(SidebarStrings.CurveType, curveTypeList);
            config.ListviewController.AddItem(mCbxCurveType, outGroup);

            mLlStartStim = new MGUIListViewItemLinkLabel(SidebarStrings.StartStim, SidebarStrings.Start, false);
            config.ListviewController.AddItem(mLlStartStim, outGroup);

            mLlStopStim = new MGUIListViewItemLinkLabel(SidebarStrings.StopStim, SidebarStrings.Stop, false);
            config.ListviewController.AddItem(mLlStopStim, outGroup);

            if (HasProperty("StimulationRunning"))
            {
                mChxStimActive = new MGUIListViewItemCheckBox(SidebarStrings.StimActive);
                config.ListviewController.AddItem(mChxStimActive, outGroup);
                // Read-only because it only mirrors the StimulationRunning system variable during
                // updates.
                mChxStimActive.ReadOnly = true;
            }

            mChxOutputMask1 = new MGUIListViewItemCheckBox(string.Format(SidebarStrings.VT2832RowMask, 1));
            config.ListviewController.AddItem(mChxOutputMask1, pwmGroup);

            mChxOutputMask2 = new MGUIListViewItemCheckBox(string.Format(SidebarStrings.VT2832RowMask, 2));
            config.ListviewController.AddItem(mChxOutputMask2, pwmGroup);

            mChxOutputMask3 = new MGUIListViewItemCheckBox(string.Format(SidebarStrings.VT2832RowMask, 3));
            config.ListviewController.AddItem(mChxOutputMask3, pwmGroup);

            mChxOutputMask4 = new MGUIListViewItemCheckBox(string.Format(SidebarStrings.VT2832RowMask, 4));
            config.ListviewController.AddItem(mChxOutputMask4, pwmGroup);

            if (config.ChannelIndex >= 4)
            {
                mChxOutputMaskSwitch = new MGUIListViewItemCheckBox(SidebarStrings.VT2832RowMaskSwitch);
                config.ListviewController.AddItem(mChxOutputMaskSwitch, pwmGroup);
            }

            mTbxFrequency = new MGUIListViewItemTextBox(SidebarStrings.VT2004Frequency, "Hz", false);
            config.ListviewController.AddItem(mTbxFrequency, maskGroup);

            mTbxDutyCycle = new MGUIListViewItemTextBox(SidebarStrings.VT2004DutyCycle, "%", false);
            config.ListviewController.AddItem(mTbxDutyCycle, maskGroup);

            mTbxRepeats = new MGUIListViewItemTextBox(SidebarStrings.VT2004Repeats, "", true);
            config.ListviewController.AddItem(mTbxRepeats, maskGroup);

            mTbxPWMStartDelay = new MGUIListViewItemTextBox(SidebarStrings.PWMStartDelay, "s", false);
            config.ListviewController.AddItem(mTbxPWMStartDelay, maskGroup);

            mLlWfBitstream = new MGUIListViewItemLinkLabel(SidebarStrings.VT2516WFBitstream, SidebarStrings.None, true);
            config.ListviewController.AddItem(mLlWfBitstream, wfGroup);

            // Leading spaces indent these labels inside the waveform parameter array, which is
            // added as one item to the bitstream group.
            mTbxTimeInc = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004TimeInc, "s", false);
            mTbxPause = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004Pause, "s", false);
            mTbxWfRepeats = new MGUIListViewItemTextBox("  " + SidebarStrings.VT200Repeats, "", true);
            mTbxWfStartDelay = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartDelay, "s", false);
            mTbxWfStartPoint = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartPoint, "", true);

            var wfParamsLayout = new List<MGUIListViewItem>
                {
                    mTbxTimeInc,
                    mTbxPause,
                    mTbxWfRepeats,
                    mTbxWfStartDelay,
                    mTbxWfStartPoint
                };
            var wfParamsArray = new MGUIListViewItemArray(SidebarStrings.VT2004WFParams, wfParamsLayout);
            config.ListviewController.AddItem(wfParamsArray, wfGroup);
        }

        /// <summary>
        /// Called with the item the user changed; each block compares it against its own field and
        /// acts only on a match, sending values for this channel's name.
        /// </summary>
        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mCbxCurveType)
            {
                VTSInterface.SetCurveType("VTS::" + Name, ((MGUIComboBox) mCbxCurveType.Control).Value);
            }

            if (lvi == mChxOutputMask1 || lvi == mChxOutputMask2 || lvi == mChxOutputMask3 || lvi == mChxOutputMask4 ||
                lvi == mChxOutputMaskSwitch)
            {
                // The mask is rebuilt from all checkboxes, not just the changed one, so each write
                // carries the full state. For example, boxes 1 and 3 plus the switch checked give
                // bits 0, 2 and 4: 1 + 4 + 16 = 21. Without a switch item, bit 4 stays 0.
                var mask = 0;
                Utils.SetBitInInt(ref mask, 0, ((MGUICheckBox) mChxOutputMask1.Control).Checked);
                Utils.SetBitInInt(ref mask, 1, ((MGUICheckBox) mChxOutputMask2.Control).Checked);
                Utils.SetBitInInt(ref mask, 2, ((MGUICheckBox) mChxOutputMask3.Control).Checked);
                Utils.SetBitInInt(ref mask, 3, ((MGUICheckBox) mChxOutputMask4.Control).Checked);

                if (mChxOutputMaskSwitch != null)
                {
                    Utils.SetBitInInt(ref mask, 4, ((MGUICheckBox) mChxOutputMaskSwitch.Control).Checked);
                }

                // On failure the error is attached to the checkbox that triggered the write.
                if (VTSInterface.SetOutputMask("VTS::" + Name, mask) != ErrorCode.NoError)
                {
                    LvController.SetError(lvi.Control, ErrorMessages.SetOutputMask);
                }
            }

            // Start and stop return codes are not checked, so no error is shown for them.
            if (lvi == mLlStartStim) if (mLlStartStim != null) VTSInterface.StartStimulation("VTS::" + Name);

            if (lvi == mLlStopStim) if (mLlStopStim != null) VTSInterface.StopStimulation("VTS::" + Name);

            if (lvi == mTbxFrequency)
            {
                // The frequency range is 1/50 = 0.02 Hz up to 10000 Hz, handed to
                // TryToSetSysvarValue for PWMOutputFreq.
                var min = 1.0 / 50.0;
                TryToSetSysvarValue(lvi, "PWMOutputFreq", min, 10000.0);
            }

            if (lvi == mTbxDutyCycle) TryToSetSysvarValue(lvi, "PWMOutputDC", 0.0, 100.0);

            // Repeats must pass the 0 to 65535 range check before the value is cast to int and
            // sent; a failed call marks the text box.
            if (lvi == mTbxRepeats)
                if (CheckIfValueIsInRange(lvi, 0, 65535))
                    if (VTSInterface.SetPWMRepeats("VTS::" + Name, (int) ((MGUITextBox) mTbxRepeats.Control).Value) !=
                        ErrorCode.NoError)
                        LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);

            if (lvi == mLlWfBitstream)
                if (mLlWfBitstream.SelectedContextAction == 0)
                {
                    using (var ofd = new System.Windows.Forms.OpenFileDialog())
                    {
                        ofd.Filter = SidebarStrings.FilterAllFiles;
                        if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // The request is created before the load call so
                            // ProcessAsyncRequestResponse can report the outcome later. If the
                            // call fails immediately, the request fails at once and is dropped.
                            mCurLoadRequest = new FileLoadRequest(LvController, lvi.Control, ErrorMessages.Waveform,
                                                                  ofd.FileName);
                            if (VTSInterface.LoadWFBitStream("VTS::" + Name, ofd.FileName) != ErrorCode.NoError)
                            {
                                mCurLoadRequest.Fail();
                                mCurLoadRequest = null;
                            }
                        }
                    }
                }
                else
                {
                    var state = ChannelService.GetChannelState(Name) as IVT2832ChannelState;
                    if (state != null)
                    {
                        state.LoadedWFBitstream = "";
                        ChannelService.SetChannelStateModified(((IChannelState) state).Name, true);
                    }
                    mLlWfBitstream.Control.Text = SidebarStrings.None;
                }

            // Waveform repeats go through the same SetPWMRepeats call as the PWM repeats box, and
            // the update fills both boxes from state.Repeats.
            if (lvi == mTbxWfRepeats)
                if (CheckIfValueIsInRange(lvi, 0, 65535))
                    if (VTSInterface.SetPWMRepeats("VTS::" + Name, (int) ((MGUITextBox) mTbxWfRepeats.Control).Value) !=
                        ErrorCode.NoError)
                        LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);

            // Ranges checked before sending: pause 0 to 4294, time increment -0.065 to 0.065, both
            // start delays 0 to 4, start point 0 to 4096.
            if (lvi == mTbxPause)
                if (CheckIfValueIsInRange(lvi, 0, 4294))
                    if (VTSInterface.SetWFPause("VTS::" + Name, ((MGUITextBox) mTbxPause.Control).Value) !=
                        ErrorCode.NoError)
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFPause);

            if (lvi == mTbxTimeInc)
                if (CheckIfValueIsInRange(lvi, -0.065, 0.065))
                    if (VTSInterface.SetWFTimeIncrement("VTS::" + Name, ((MGUITextBox) mTbxTimeInc.Control).Value) !=
                        ErrorCode.NoError)
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFTimeIncrement);

            if (lvi == mTbxWfStartDelay)
                if (CheckIfValueIsInRange(lvi, 0, 4))
                    if (VTSInterface.SetWFStartDelay("VTS::" + Name, ((MGUITextBox) mTbxWfStartDelay.Control).Value) !=
                        ErrorCode.NoError)
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFStartDelay);

            // The PWM start delay box also writes through SetWFStartDelay, and both delay boxes
            // show state.WFStartDelay on update.
            if (lvi == mTbxPWMStartDelay)
                if (CheckIfValueIsInRange(lvi, 0, 4))
                    if (VTSInterface.SetWFStartDelay("VTS::" + Name, ((MGUITextBox) mTbxPWMStartDelay.Control).Value) !=
                        ErrorCode.NoError)
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFStartDelay);

            if (lvi == mTbxWfStartPoint)
                if (CheckIfValueIsInRange(lvi, 0, 4096))
                    if (
                        VTSInterface.SetWFStartPoint("VTS::" + Name, (int) (mTbxWfStartPoint.Control as MGUITextBox).Value) !=
                        ErrorCode.NoError)
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFStartPoint);
        }

        /// <summary>
        /// Completes the request stored by the bitstream load: response 0 marks success and any
        /// other code fails it. The field is cleared in both cases. This relies on a load having
        /// been started first.
        /// </summary>
        public override void ProcessAsyncRequestResponse(int response)
        {
            if (response == 0)
            {
                mCurLoadRequest.Succeede();
            }
            else
            {
                mCurLoadRequest.Fail();
            }

            mCurLoadRequest = null;
        }

        /// <summary>
        /// Requests a state update for every channel in the module, not only this view's channel.
        /// </summary>
        public override void RequestChannelUpdate()
        {
            foreach (var name in mChannelNames)
            {
                ChannelService.RequestChannelStateUpdate(name);
            }
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Copies the state into the controls, some values from the state object and some read
        /// directly from the channel's system variables.
        /// </summary>
        protected override void UpdateSpecificChannelState(IChannelState channelState)
        {
            if (!(channelState is IVT2832ChannelState))
            {
                return;
            }

            var state = channelState as IVT2832ChannelState;

            // Items created only conditionally (voltage, current, stimulation flag, mask switch)
            // may be null when passed here.
            SetControlValue(mLblVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::CurVoltage"));
            SetControlValue(mLblCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::CurCurrent"));
            SetControlValue(mCbxCurveType, state.CurveType);
            SetControlValue(mChxStimActive, SVProvider.GetSVValueBool("VTS::" + Name + "::StimulationRunning"));
            SetControlValue(mTbxFrequency, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMOutputFreq"));
            SetControlValue(mTbxRepeats, state.Repeats);
            SetControlValue(mTbxDutyCycle, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMOutputDC"));

            SetControlValue(mTbxTimeInc, state.WFTimeIncrement);
            SetControlValue(mTbxPause, state.WFPause);
            SetControlValue(mTbxWfRepeats, state.Repeats);
            SetControlValue(mTbxWfStartPoint, state.WFStartPoint);
            SetControlValue(mTbxWfStartDelay, state.WFStartDelay);

            SetControlValue(mTbxPWMStartDelay, state.WFStartDelay);

            // Bits 0 to 4 of OutputMask map back onto the checkboxes in the same order used when
            // the mask is built.
            SetControlValue(mChxOutputMask1, Utils.GetBitFromInt(state.OutputMask, 0));
            SetControlValue(mChxOutputMask2, Utils.GetBitFromInt(state.OutputMask, 1));
            SetControlValue(mChxOutputMask3, Utils.GetBitFromInt(state.OutputMask, 2));
            SetControlValue(mChxOutputMask4, Utils.GetBitFromInt(state.OutputMask, 3));
            SetControlValue(mChxOutputMaskSwitch, Utils.GetBitFromInt(state.OutputMask, 4));

            if (mLlWfBitstream != null)
            {
                var llWfBitstream = mLlWfBitstream.Control as MGUILinkLabel;
                if (llWfBitstream != null)
                {
                    // Only the file name of the loaded bitstream is shown; a null or empty path
                    // shows the none text.
                    llWfBitstream.Text = string.IsNullOrEmpty(state.LoadedWFBitstream) ? SidebarStrings.None : Path.GetFileName(state.LoadedWFBitstream);
                }
            }
        }
    }
}
