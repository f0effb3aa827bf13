/*
 * Builds and drives the sidebar property view for one VT2516 channel. The constructor fills six
 * list view groups with read-only measurement labels and editable output settings, adding some
 * items only when the channel reports the matching property. HandleSpecificActions turns each user
 * edit into a range-checked VTSInterface or system-variable write and marks the control with an
 * error when the write fails. A waveform bitstream load starts a FileLoadRequest held in
 * mCurLoadRequest, which ProcessAsyncRequestResponse later completes and clears.
 * UpdateSpecificChannelState refreshes every control from the channel state and from system
 * variables named "VTS::<Name>::<item>".
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    class VT2516ChannelPropertyView : UserValuePropertyView
    {
        #region Members

        /// <summary>
        /// The bitstream load still awaiting its asynchronous answer. It is set only by the
        /// bitstream load in HandleSpecificActions and cleared once ProcessAsyncRequestResponse or
        /// an immediate load failure has reported on it.
        /// </summary>
        private FileLoadRequest mCurLoadRequest = null;

        #region Controls

        #region Cur-Bit

        /// <summary>
        /// The Cur, CurBit, Bits, Avg, PWMFreq and PWMDC displays and the StimulationRunning check
        /// box are created only when HasProperty finds the property, so these fields stay null for
        /// channels without it.
        /// </summary>
        private readonly MGUIListViewItemLabel mLblCur;
        private readonly MGUIListViewItemLabel mLblCurBit;
        private readonly MGUIListViewItemArray mArBits;

        #endregion

        #region PWM

        private readonly MGUIListViewItemLabel mLblFrequency;
        private readonly MGUIListViewItemLabel mLblDutyCycle;
        private readonly MGUIListViewItemLabel mLblAvg;
        /// <summary>
        /// The measurement duration box is always created, unlike the read-only PWM labels next to
        /// it.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxMeasDur;

        #endregion

        #region Stimulation MGW

        private readonly MGUIListViewItemComboBox mCbxStimMode;
        private readonly MGUIListViewItemComboBox mCbxCurveType;
        private readonly MGUIListViewItemTextBox mTbxVoltageHigh;
        private readonly MGUIListViewItemTextBox mTbxVoltageLow;
        private readonly MGUIListViewItemLinkLabel mLlStartStim;
        private readonly MGUIListViewItemLinkLabel mLlStopStim;
        /// <summary>
        /// Read-only check box mirroring the StimulationRunning system variable; the user cannot
        /// toggle it.
        /// </summary>
        private readonly MGUIListViewItemCheckBox mChxStimActive;
        private readonly MGUIListViewItemCheckBox mChxDigiOut;

        #endregion

        #region PWM Output

        private readonly MGUIListViewItemTextBox mTbxFrequency;
        private readonly MGUIListViewItemTextBox mTbxDutyCycle;
        private readonly MGUIListViewItemTextBox mTbxRepeats;

        #endregion

        #region Waveform MGW

        private readonly MGUIListViewItemLinkLabel mLlWfBitstream;
        private readonly MGUIListViewItemTextBox mTbxTimeInc;
        private readonly MGUIListViewItemTextBox mTbxPause;
        private readonly MGUIListViewItemTextBox mTbxWfRepeats;

        #endregion

        #endregion

        #endregion

        #region Methods

        public VT2516ChannelPropertyView(PropertyViewConfig config) : base(config, 0, false)
        {
            var voltageGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupVoltage);
            var pwmGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupPWM);
            var outputGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupOutSettings);
            var constOutGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupConstOut);
            var pwmOutGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupPWMOut);
            var wfBitstreamGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupBitstream);

            // Groups are created first so that each item below can be placed in its group as it is
            // built; items appear in the order they are added.
            if (HasProperty("Avg")) {
                mLblAvg = new MGUIListViewItemLabel(SidebarStrings.Avg, "V", 3);
                config.ListviewController.AddItem(mLblAvg, voltageGroup);
            }

            if (HasProperty("Cur")) {
                mLblCur = new MGUIListViewItemLabel(SidebarStrings.Cur, "V", 3);
                config.ListviewController.AddItem(mLblCur, voltageGroup);
            }

            if (HasProperty("CurBit")) {
                mLblCurBit = new MGUIListViewItemLabel(SidebarStrings.CurBit, "");
                config.ListviewController.AddItem(mLblCurBit, voltageGroup);
            }

            if (HasProperty("Bits")) {
                // The bit array always gets 20 labelled entries, indexed 0 to 19, each indented
                // with two spaces so it reads as a child of the array row.
                List<MGUIListViewItem> li = new List<MGUIListViewItem>();
                for (int i = 0; i < 20; i++) {
                    li.Add(new MGUIListViewItemLabel("  " + SidebarStrings.Bits + " [" + i + "]", ""));
                }
                mArBits = new MGUIListViewItemArray(SidebarStrings.Bits, li);
                config.ListviewController.AddItem(mArBits, voltageGroup);
            }

            mTbxMeasDur = new MGUIListViewItemTextBox(SidebarStrings.MeasDur, "s", false);
            config.ListviewController.AddItem(mTbxMeasDur, pwmGroup);

            if (HasProperty("PWMFreq")) {
                mLblFrequency = new MGUIListViewItemLabel(SidebarStrings.PWMFreq, "Hz", 2);
                config.ListviewController.AddItem(mLblFrequency, pwmGroup);
            }

            if (HasProperty("PWMDC")) {
                mLblDutyCycle = new MGUIListViewItemLabel(SidebarStrings.PWMDC, "%", 2);
                config.ListviewController.AddItem(mLblDutyCycle, pwmGroup);
            }

            string[] modes = { SidebarStrings.StimMode_a, SidebarStrings.StimMode_b };
            mCbxStimMode = new MGUIListViewItemComboBox(SidebarStrings.StimMode, modes);
            config.ListviewController.AddItem(mCbxStimMode, outputGroup);

            // Each curve type label is paired with an integer. The integers skip 2, so from the
            // third entry on the list position (2, 3) differs from the paired value (3, 4).
            List<Tuple<string, int>> curveTypes = new List<Tuple<string, int>> {
                new Tuple<string, int>(SidebarStrings.CurveType_a, 0),
                new Tuple<string, int>(SidebarStrings.CurveType_b, 1),
                new Tuple<string, int>(SidebarStrings.CurveType_d, 3),
                new Tuple<string, int>(SidebarStrings.CurveType_FPGA, 4)
            };
            mCbxCurveType = new MGUIListViewItemComboBox(SidebarStrings.CurveType, curveTypes);
            config.ListviewController.AddItem(mCbxCurveType, outputGroup);

            mTbxVoltageHigh = new MGUIListViewItemTextBox(SidebarStrings.VT2004VoltageHigh, "V", false);
            config.ListviewController.AddItem(mTbxVoltageHigh, outputGroup);

            mTbxVoltageLow = new MGUIListViewItemTextBox(SidebarStrings.VT2004VoltageLow, "V", false);
            config.ListviewController.AddItem(mTbxVoltageLow, outputGroup);

            mLlStartStim = new MGUIListViewItemLinkLabel(SidebarStrings.StartStim, SidebarStrings.Start, false);
            config.ListviewController.AddItem(mLlStartStim, outputGroup);

            mLlStopStim = new MGUIListViewItemLinkLabel(SidebarStrings.StopStim, SidebarStrings.Stop, false);
            config.ListviewController.AddItem(mLlStopStim, outputGroup);

            // Marked read-only right after being added, so the check box only ever shows the
            // system variable's value.
            if (HasProperty("StimulationRunning")) {
                mChxStimActive = new MGUIListViewItemCheckBox(SidebarStrings.StimActive);
                config.ListviewController.AddItem(mChxStimActive, outputGroup);
                mChxStimActive.ReadOnly = true;
            }

            mChxDigiOut = new MGUIListViewItemCheckBox(SidebarStrings.DigiOut);
            config.ListviewController.AddItem(mChxDigiOut, constOutGroup);

            mTbxFrequency = new MGUIListViewItemTextBox(SidebarStrings.VT2004Frequency, "Hz", false);
            config.ListviewController.AddItem(mTbxFrequency, pwmOutGroup);

            mTbxDutyCycle = new MGUIListViewItemTextBox(SidebarStrings.VT2004DutyCycle, "%", false);
            config.ListviewController.AddItem(mTbxDutyCycle, pwmOutGroup);

            mTbxRepeats = new MGUIListViewItemTextBox(SidebarStrings.VT2004Repeats, "", true);
            config.ListviewController.AddItem(mTbxRepeats, pwmOutGroup);

            mLlWfBitstream = new MGUIListViewItemLinkLabel(SidebarStrings.VT2516WFBitstream, SidebarStrings.None, true);
            config.ListviewController.AddItem(mLlWfBitstream, wfBitstreamGroup);

            // The leading spaces indent these three boxes under the waveform parameter array row
            // that holds them.
            mTbxTimeInc = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004TimeInc, "s", false);
            mTbxPause = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004Pause, "s", false);
            mTbxWfRepeats = new MGUIListViewItemTextBox("  " + SidebarStrings.VT200Repeats, "", true);
            List<MGUIListViewItem> li2 = new List<MGUIListViewItem> { mTbxTimeInc, mTbxPause, mTbxWfRepeats };
            MGUIListViewItemArray bitstream = new MGUIListViewItemArray(SidebarStrings.VT2004WFParams, li2);
            config.ListviewController.AddItem(bitstream, wfBitstreamGroup);
        }

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            // Each setter branch relies on && short-circuiting. The device call runs only when the
            // edited item matches and the value passes the range check, and SetError runs only
            // when that call returns something other than NoError. For example, 70 s fails the
            // 0.01 to 67 check, so SetPWMMeasurementDuration is never called.
            if (lvi == mTbxMeasDur && CheckIfValueIsInRange(lvi, 0.01, 67)
                && VTSInterface.SetPWMMeasurementDuration("VTS::" + Name, ((MGUITextBox)mTbxMeasDur.Control).Value) != ErrorCode.NoError) {
                LvController.SetError(lvi.Control, ErrorMessages.MeasurementDuration);
            }

            if (lvi == mCbxStimMode) {
                // Mode, curve type, start and stop are sent without a range check, and their
                // return values are not inspected.
                VTSInterface.SetStimulationMode("VTS::" + Name, ((MGUIComboBox)mCbxStimMode.Control).Value);
            }

            if (lvi == mCbxCurveType) {
                VTSInterface.SetCurveType("VTS::" + Name, ((MGUIComboBox)mCbxCurveType.Control).Value);
            }

            if (lvi == mLlStartStim) {
                VTSInterface.StartStimulation("VTS::" + Name);
            }

            if (lvi == mLlStopStim) {
                VTSInterface.StopStimulation("VTS::" + Name);
            }

            if (lvi == mChxDigiOut) {
                // The digital output bypasses VTSInterface and writes the check box state straight
                // into the channel's DigitalOutput boolean system variable.
                SVProvider.SetSVValueBool("VTS::" + Name + "::DigitalOutput", ((MGUICheckBox)mChxDigiOut.Control).Checked);
            }

            if (lvi == mTbxFrequency) {
                // Output frequency and duty cycle go through TryToSetSysvarValue with a system
                // variable name and bounds, here 0.1 to 25000 Hz and below 0 to 100 %.
                TryToSetSysvarValue(lvi, "PWMOutputFreq", 0.1, 25000);
            }

            if (lvi == mTbxDutyCycle) {
                TryToSetSysvarValue(lvi, "PWMOutputDC", 0, 100);
            }

            // The (int) cast drops any fraction, so an entry of 12.9 repeats is sent as 12.
            if (lvi == mTbxRepeats && CheckIfValueIsInRange(lvi, 0, 65535)
                && VTSInterface.SetPWMRepeats("VTS::" + Name, (int)((MGUITextBox)mTbxRepeats.Control).Value) != ErrorCode.NoError) {
                LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);
            }

            if (lvi == mTbxVoltageHigh && CheckIfValueIsInRange(lvi, 0, 25)
                && VTSInterface.SetPWMVoltageHigh("VTS::" + Name, ((MGUITextBox)mTbxVoltageHigh.Control).Value) != ErrorCode.NoError) {
                LvController.SetError(lvi.Control, ErrorMessages.SetPWMVoltageHigh);
            }

            if (lvi == mTbxVoltageLow && CheckIfValueIsInRange(lvi, 0, 25)
                && VTSInterface.SetPWMVoltageLow("VTS::" + Name, ((MGUITextBox)mTbxVoltageLow.Control).Value) != ErrorCode.NoError) {
                LvController.SetError(lvi.Control, ErrorMessages.SetPWMVoltageLow);
            }

            // The waveform repeat box uses the same SetPWMRepeats call and error message as the
            // PWM repeat box. Both boxes are also refreshed from the same state.Repeats value.
            if (lvi == mTbxWfRepeats && CheckIfValueIsInRange(lvi, 0, 65535)
                && VTSInterface.SetPWMRepeats("VTS::" + Name, (int)((MGUITextBox)mTbxWfRepeats.Control).Value) != ErrorCode.NoError) {
                LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);
            }

            // Pause accepts 0 to 4294 s. The time increment below accepts 2e-6 to 65e-3 s, which
            // is 2 µs to 65 ms.
            if (lvi == mTbxPause && CheckIfValueIsInRange(lvi, 0, 4294)
                && VTSInterface.SetWFPause("VTS::" + Name, ((MGUITextBox)mTbxPause.Control).Value) != ErrorCode.NoError) {
                LvController.SetError(lvi.Control, ErrorMessages.SetWFPause);
            }

            if (lvi == mTbxTimeInc && CheckIfValueIsInRange(lvi, 2e-6, 65e-3)
                && VTSInterface.SetWFTimeIncrement("VTS::" + Name, ((MGUITextBox)mTbxTimeInc.Control).Value) != ErrorCode.NoError) {
                LvController.SetError(lvi.Control, ErrorMessages.SetWFTimeIncrement);
            }

            if (lvi == mLlWfBitstream) {
                // Context action 0 loads a bitstream file. Any other action clears the loaded
                // bitstream.
                if (mLlWfBitstream.SelectedContextAction == 0) {
                    // The using block disposes the dialog whether or not a file was chosen.
                    using (var fileDialog = new OpenFileDialog()) {
                        fileDialog.Filter = SidebarStrings.FilterAllFiles;
                        if (fileDialog.ShowDialog() == DialogResult.OK) {
                            // The request is stored before LoadWFBitStream is called, so a
                            // response that arrives later finds it pending. If the call fails at
                            // once, the request is failed and dropped here instead, and no
                            // response is awaited.
                            mCurLoadRequest = new FileLoadRequest(LvController, lvi.Control, ErrorMessages.Waveform, fileDialog.FileName);
                            int res = VTSInterface.LoadWFBitStream("VTS::" + Name, fileDialog.FileName);
                            if (res != ErrorCode.NoError) {
                                mCurLoadRequest.Fail();
                                mCurLoadRequest = null;
                            }
                        }
                    }
                }
                else {
                    // Clearing empties the path stored in the channel state and flags the channel
                    // as modified, when the state is a VT2516 state. The label is reset to None in
                    // either case.
                    IVT2516ChannelState chState = ChannelService.GetChannelState(Name) as IVT2516ChannelState;
                    if (chState != null) {
                        chState.LoadedWFBitstream = "";
                        ChannelService.SetChannelStateModified(chState.Name, true);
                    }
                    mLlWfBitstream.Control.Text = SidebarStrings.None;
                }
            }
        }

        /// <summary>
        /// Completes the bitstream load started in HandleSpecificActions. A response of 0 counts as
        /// success and any other value as failure. The method reads mCurLoadRequest directly, so it
        /// expects a request left pending by that load, and it then clears the field so the next
        /// load starts fresh.
        /// </summary>
        public override void ProcessAsyncRequestResponse(int response)
        {
            if (response == 0) {
                mCurLoadRequest.Succeede();
            }
            else {
                mCurLoadRequest.Fail();
            }

            mCurLoadRequest = null;
        }

        /// <summary>
        /// Reset only returns the bitstream label to None. The other controls keep their values
        /// until the next state update.
        /// </summary>
        public override void Reset()
        {
            mLlWfBitstream.Control.Text = SidebarStrings.None;
        }

        protected override void UpdateSpecificChannelState(ZenraRo.VTSystem.Common.IChannelState chState)
        {
            // States of other channel types are ignored, so the cast on the next line always
            // yields a VT2516 state.
            if (!(chState is IVT2516ChannelState)) {
                return;
            }

            IVT2516ChannelState state = chState as IVT2516ChannelState;

            // Live measurements and output values are read from the channel's system variables.
            // Configured settings such as measurement duration, mode, curve type, repeats,
            // voltages and waveform timing come from the channel state object.
            SetControlValue(mLblCur, SVProvider.GetSVValueDouble("VTS::" + Name + "::Cur"));
            SetControlValue(mLblCurBit, SVProvider.GetSVValueInteger("VTS::" + Name + "::CurBit"));
            SetControlValue(mLblAvg, SVProvider.GetSVValueDouble("VTS::" + Name + "::Avg"));
            SetControlValue(mTbxMeasDur, state.PWMMeasurementDuration);
            SetControlValue(mLblFrequency, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMFreq"));
            SetControlValue(mLblDutyCycle, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMDC"));
            SetControlValue(mCbxStimMode, state.StimulationMode);
            SetControlValue(mCbxCurveType, state.CurveType);
            SetControlValue(mChxStimActive, SVProvider.GetSVValueBool("VTS::" + Name + "::StimulationRunning"));
            SetControlValue(mChxDigiOut, SVProvider.GetSVValueBool("VTS::" + Name + "::DigitalOutput"));
            SetControlValue(mTbxFrequency, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMOutputFreq"));
            SetControlValue(mTbxDutyCycle, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMOutputDC"));
            SetControlValue(mTbxRepeats, state.Repeats);
            SetControlValue(mTbxVoltageHigh, state.PWMVoltageHigh);
            SetControlValue(mTbxVoltageLow, state.PWMVoltageLow);
            SetControlValue(mTbxTimeInc, state.WFTimeIncrement);
            SetControlValue(mTbxPause, state.WFPause);
            SetControlValue(mTbxWfRepeats, state.Repeats);

            //link labels
            if (!string.IsNullOrEmpty(state.LoadedWFBitstream)) {
                mLlWfBitstream.Control.Text = Path.GetFileName(state.LoadedWFBitstream);
            }
            // The 20 bit values are fetched only when the array exists and is expanded, so a
            // collapsed or absent array causes no read of the Bits variable.
            if (mArBits != null && mArBits.IsExpanded) {
                mArBits.SetValues(SVProvider.GetSVValueBoolArray("VTS::" + Name + "::Bits"));
            }
        }
        #endregion
    }
}
