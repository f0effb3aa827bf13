/*
 * Builds the sidebar property list for one channel, sends the user's edits to the device
 * interface, and refreshes the shown values from channel state. The constructor picks a layout
 * from config.ChannelIndex. Indices below 12 get a measurement-mode selector and read-only voltage
 * and current readouts. Higher indices get output, stimulation and curve settings, and indices 12
 * and 13 also get stimulation controls and a waveform group. HandleSpecificActions matches the
 * changed item against the stored fields and calls VTSInterface with the "VTS::" + Name path.
 * UpdateSpecificChannelState writes channel-state and system-variable values back into the same
 * fields, and a waveform file load is finished later through ProcessAsyncRequestResponse.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    /// <summary>
    /// Each control field is set only when the constructor builds that row for the current channel
    /// index. The other fields stay null for the lifetime of the view and are passed to
    /// SetControlValue as null.
    /// </summary>
    class VT2816ChannelPropertyView : UserValuePropertyView
    {
        private MGUIListViewItemComboBox mCbxCurveType;

        private MGUIListViewItemComboBox mCbxMeasMode;

        private MGUIListViewItemComboBox mCbxOutputRanges;

        private MGUIListViewItemComboBox mCbxStimMode;

        private MGUIListViewItemCheckBox mChxStimActive;

        private MGUIListViewItemLabel mLblAvgCurrent;

        private MGUIListViewItemLabel mLblAvgVoltage;

        private MGUIListViewItemLabel mLCurCurrent;

        private MGUIListViewItemLabel mLCurOutputVoltage;

        private MGUIListViewItemLabel mLCurVoltage;

        private MGUIListViewItemLabel mLblMaxCurrent;

        private MGUIListViewItemLabel mLblMaxVoltage;

        private MGUIListViewItemLabel mLblMinCurrent;

        private MGUIListViewItemLabel mLblMinVoltage;

        private MGUIListViewItemLabel mLRmsCurrent;

        private MGUIListViewItemLabel mLblRMSVoltage;

        private MGUIListViewItemLinkLabel mLlResetMinMax;

        private MGUIListViewItemLinkLabel mLlStartStim;

        private MGUIListViewItemLinkLabel mLlStopStim;

        private MGUIListViewItemLinkLabel mLWfVoltage;

        private MGUIListViewItemTextBox mTbxPause;

        private MGUIListViewItemTextBox mTbxTimeInc;

        private MGUIListViewItemTextBox mTbxVoltage;

        private MGUIListViewItemTextBox mTbxWfFactor;

        private MGUIListViewItemTextBox mTbxWfMax;

        private MGUIListViewItemTextBox mTbxWfMin;

        private MGUIListViewItemTextBox mTbxWfOffset;

        private MGUIListViewItemTextBox mTbxWfRepeats;

        private MGUIListViewItemTextBox mTbxWfStartDelay;

        private MGUIListViewItemTextBox mTbxWfStartPoint;

        /// <summary>
        /// Holds the waveform load started in HandleSpecificActions until
        /// ProcessAsyncRequestResponse resolves it. It is null when no load is pending, and also
        /// after an immediate failure.
        /// </summary>
        private FileLoadRequest mCurLoadRequest;

        public VT2816ChannelPropertyView(PropertyViewConfig config) : base(config)
        {
            // Indices 0 to 11 take this measurement layout. Every other index, including any above
            // 13, takes the output layout in the else branch.
            if (config.ChannelIndex < 12)
            {
                ListViewGroup group = config.ListviewController.AddGroup(SidebarStrings.GroupGeneral);
                ListViewGroup listViewGroup = config.ListviewController.AddGroup(SidebarStrings.GroupVoltage);
                ListViewGroup listViewGroup2 = config.ListviewController.AddGroup(SidebarStrings.GroupCurrent);
                List<string> items = new List<string>
				{
					SidebarStrings.MeasMode2816_a,
					SidebarStrings.MeasMode2816_b,
					SidebarStrings.MeasMode2816_c,
					SidebarStrings.MeasMode2816_d
				};
                // Only indices 0 to 7 get the fifth measurement mode. For example, index 5 offers
                // five modes while index 10 offers four.
                if (config.ChannelIndex < 8)
                {
                    items.Add(SidebarStrings.MeasMode2816_e);
                }
                mCbxMeasMode = new MGUIListViewItemComboBox(SidebarStrings.MeasMode, items);
                config.ListviewController.AddItem(mCbxMeasMode, group);
                mLlResetMinMax = new MGUIListViewItemLinkLabel(SidebarStrings.ResetMinMax, SidebarStrings.Execute, false);
                config.ListviewController.AddItem(mLlResetMinMax, group);
                // Each readout is created only when the channel exposes the matching property, so
                // a channel without a property shows no row for it.
                if (HasProperty("AvgVoltage"))
                {
                    mLblAvgVoltage = new MGUIListViewItemLabel(SidebarStrings.Avg, "V", 3);
                    config.ListviewController.AddItem(mLblAvgVoltage, listViewGroup);
                }
                if (HasProperty("CurVoltage"))
                {
                    mLCurVoltage = new MGUIListViewItemLabel(SidebarStrings.Cur, "V", 3);
                    config.ListviewController.AddItem(mLCurVoltage, listViewGroup);
                }
                if (HasProperty("RMSVoltage"))
                {
                    mLblRMSVoltage = new MGUIListViewItemLabel(SidebarStrings.RMS, "V", 3);
                    config.ListviewController.AddItem(mLblRMSVoltage, listViewGroup);
                }
                if (HasProperty("MinVoltage"))
                {
                    mLblMinVoltage = new MGUIListViewItemLabel(SidebarStrings.Min, "V", 3);
                    config.ListviewController.AddItem(mLblMinVoltage, listViewGroup);
                }
                if (HasProperty("MaxVoltage"))
                {
                    mLblMaxVoltage = new MGUIListViewItemLabel(SidebarStrings.Max, "V", 3);
                    config.ListviewController.AddItem(mLblMaxVoltage, listViewGroup);
                }
                if (HasProperty("AvgCurrent"))
                {
                    mLblAvgCurrent = new MGUIListViewItemLabel(SidebarStrings.Avg, "A", 6);
                    config.ListviewController.AddItem(mLblAvgCurrent, listViewGroup2);
                }
                if (HasProperty("CurCurrent"))
                {
                    mLCurCurrent = new MGUIListViewItemLabel(SidebarStrings.Cur, "A", 6);
                    config.ListviewController.AddItem(mLCurCurrent, listViewGroup2);
                }
                if (HasProperty("RMSCurrent"))
                {
                    mLRmsCurrent = new MGUIListViewItemLabel(SidebarStrings.RMS, "A", 6);
                    config.ListviewController.AddItem(mLRmsCurrent, listViewGroup2);
                }
                if (HasProperty("MinCurrent"))
                {
                    mLblMinCurrent = new MGUIListViewItemLabel(SidebarStrings.Min, "A", 6);
                    config.ListviewController.AddItem(mLblMinCurrent, listViewGroup2);
                }
                if (HasProperty("MaxCurrent"))
                {
                    mLblMaxCurrent = new MGUIListViewItemLabel(SidebarStrings.Max, "A", 6);
                    config.ListviewController.AddItem(mLblMaxCurrent, listViewGroup2);
                    return;
                }
            }
            else
            {
                // The output layout is shared by all indices of 12 and above. The stimulation rows
                // and the waveform group are added further down only for 12 and 13.
                ListViewGroup group2 = config.ListviewController.AddGroup(SidebarStrings.VT2004GroupGeneral);
                ListViewGroup group3 = config.ListviewController.AddGroup(SidebarStrings.VT2004GroupConstant);
                string[] items2 = new string[]
				{
					SidebarStrings.OutputRange_a,
					SidebarStrings.OutputRange_b
				};
                mCbxOutputRanges = new MGUIListViewItemComboBox(SidebarStrings.OutputRange, items2);
                config.ListviewController.AddItem(mCbxOutputRanges, group2);
                string[] items3 = new string[]
				{
					SidebarStrings.StimMode_a,
					SidebarStrings.StimMode_b
				};
                mCbxStimMode = new MGUIListViewItemComboBox(SidebarStrings.StimMode, items3);
                config.ListviewController.AddItem(mCbxStimMode, group2);
                // Entries carry explicit numbers (0, 2, 4) rather than relying on list position.
                // On indices 12 and 13 the FPGA entry is the third item, and on other indices it
                // is the second item.
                List<Tuple<string, int>> list = new List<Tuple<string, int>>
				{
					new Tuple<string, int>(SidebarStrings.CurveType_a, 0)
				};
                if (config.ChannelIndex == 12 || config.ChannelIndex == 13)
                {
                    list.Add(new Tuple<string, int>(SidebarStrings.CurveType_c, 2));
                }
                list.Add(new Tuple<string, int>(SidebarStrings.CurveType_FPGA, 4));
                mCbxCurveType = new MGUIListViewItemComboBox(SidebarStrings.CurveType, list);
                config.ListviewController.AddItem(mCbxCurveType, group2);
                if (config.ChannelIndex == 12 || config.ChannelIndex == 13)
                {
                    mLlStartStim = new MGUIListViewItemLinkLabel(SidebarStrings.StartStim, SidebarStrings.Start, false);
                    config.ListviewController.AddItem(mLlStartStim, group2);
                    mLlStopStim = new MGUIListViewItemLinkLabel(SidebarStrings.StopStim, SidebarStrings.Stop, false);
                    config.ListviewController.AddItem(mLlStopStim, group2);
                    // The checkbox is only added when the property exists, and it is marked
                    // read-only. UpdateSpecificChannelState fills it from the StimulationRunning
                    // system variable rather than from user input.
                    if (HasProperty("StimulationRunning"))
                    {
                        mChxStimActive = new MGUIListViewItemCheckBox(SidebarStrings.StimActive);
                        config.ListviewController.AddItem(mChxStimActive, group2);
                        mChxStimActive.ReadOnly = true;
                    }
                }
                mTbxVoltage = new MGUIListViewItemTextBox(SidebarStrings.VT2004Voltage, "V", false);
                config.ListviewController.AddItem(mTbxVoltage, group3);
                if (HasProperty("CurOutputVoltage"))
                {
                    mLCurOutputVoltage = new MGUIListViewItemLabel(SidebarStrings.CurOutputVoltage, "V", 3);
                    config.ListviewController.AddItem(mLCurOutputVoltage, group3);
                }
                if (config.ChannelIndex == 12 || config.ChannelIndex == 13)
                {
                    ListViewGroup group4 = config.ListviewController.AddGroup(SidebarStrings.VT2004GroupWaveform);
                    // This is the only link label created with true as its third argument. It is
                    // also the only one whose SelectedContextAction is read in
                    // HandleSpecificActions.
                    mLWfVoltage = new MGUIListViewItemLinkLabel(SidebarStrings.VT2004WFVoltage, SidebarStrings.None, true);
                    config.ListviewController.AddItem(mLWfVoltage, group4);
                    // The two leading spaces are part of the label text of every waveform
                    // parameter. Repeats and start point are the only fields created with true,
                    // and they are also the only two whose values are cast to int when sent.
                    mTbxTimeInc = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004TimeInc, "s", false);
                    mTbxPause = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004Pause, "s", false);
                    mTbxWfRepeats = new MGUIListViewItemTextBox("  " + SidebarStrings.VT200Repeats, "", true);
                    mTbxWfFactor = new MGUIListViewItemTextBox("  " + SidebarStrings.WFFactor, "", false);
                    mTbxWfOffset = new MGUIListViewItemTextBox("  " + SidebarStrings.WFOffset, "", false);
                    mTbxWfMin = new MGUIListViewItemTextBox("  " + SidebarStrings.WFMin, "", false);
                    mTbxWfMax = new MGUIListViewItemTextBox("  " + SidebarStrings.WFMax, "", false);
                    mTbxWfStartDelay = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartDelay, "s", false);
                    mTbxWfStartPoint = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartPoint, "", true);
                    // The nine waveform parameters are added as a single array item under the
                    // waveform group, not as separate rows. HandleSpecificActions still compares
                    // against each text box individually.
                    List<MGUIListViewItem> value = new List<MGUIListViewItem>
					{
						mTbxTimeInc,
						mTbxPause,
						mTbxWfRepeats,
						mTbxWfFactor,
						mTbxWfOffset,
						mTbxWfMin,
						mTbxWfMax,
						mTbxWfStartDelay,
						mTbxWfStartPoint
					};
                    MGUIListViewItemArray value2 = new MGUIListViewItemArray(SidebarStrings.VT2004WFParams, value);
                    config.ListviewController.AddItem(value2, group4);
                }
            }
        }

        /// <summary>
        /// Receives the item the user changed. Every field is tested with its own if rather than
        /// else-if, so the item is compared against each field, and any field that is null for this
        /// channel simply does not match. Each device call addresses the channel as "VTS::" + Name.
        /// </summary>
        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mCbxMeasMode)
            {
                VTSInterface.SetMeasurementModeVT2816("VTS::" + Name, ((MGUIComboBox)mCbxMeasMode.Control).Value);
            }
            // ResetMinMax is only called for the reset link, because the && chain evaluates the
            // comparison first. A result other than NoError marks that link's control with an
            // error.
            if (lvi == mLlResetMinMax && VTSInterface.ResetMinMax("VTS::" + Name) != ErrorCode.NoError)
            {
                LvController.SetError(lvi.Control, ErrorMessages.ResetMinMax);
            }
            if (lvi == mCbxOutputRanges && mCbxOutputRanges != null)
            {
                VTSInterface.SetOutputRange("VTS::" + Name, ((MGUIComboBox)mCbxOutputRanges.Control).Value);
            }
            if (lvi == mCbxStimMode)
            {
                VTSInterface.SetStimulationMode("VTS::" + Name, ((MGUIComboBox)mCbxStimMode.Control).Value);
            }
            if (lvi == mCbxCurveType && mCbxCurveType != null)
            {
                VTSInterface.SetCurveType("VTS::" + Name, ((MGUIComboBox)mCbxCurveType.Control).Value);
            }
            if (lvi == mLlStartStim && mLlStartStim != null)
            {
                VTSInterface.StartStimulation("VTS::" + Name);
            }
            if (lvi == mLlStopStim && mLlStopStim != null)
            {
                VTSInterface.StopStimulation("VTS::" + Name);
            }
            if (lvi == mTbxVoltage)
            {
                // Voltage, factor, offset, min and max are written through TryToSetSysvarValue
                // with a variable name and limits. Voltage accepts -10 to 28, while offset, min
                // and max share -32.76 to 32.76.
                TryToSetSysvarValue(lvi, "Voltage", -10.0, 28.0);
            }
            // The chain short-circuits in three stages. An out-of-range value never reaches
            // SetPWMRepeats, and the error is only set when the call itself fails. If the text box
            // holds a fractional value, the int cast drops the fraction, so 3.9 is sent as 3
            // repeats.
            if (lvi == mTbxWfRepeats && mTbxWfRepeats != null && CheckIfValueIsInRange(lvi, 0.0, 65535.0) && VTSInterface.SetPWMRepeats("VTS::" + Name, (int)((MGUITextBox)mTbxWfRepeats.Control).Value) != ErrorCode.NoError)
            {
                LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);
            }
            if (lvi == mTbxPause && mTbxPause != null && CheckIfValueIsInRange(lvi, 0.0, 4294.0) && VTSInterface.SetWFPause("VTS::" + Name, ((MGUITextBox)mTbxPause.Control).Value) != ErrorCode.NoError)
            {
                LvController.SetError(lvi.Control, ErrorMessages.SetWFPause);
            }
            // The accepted time increment is symmetric around zero, so a negative value such as
            // -0.01 passes the check and is sent unchanged.
            if (lvi == mTbxTimeInc && mTbxTimeInc != null && CheckIfValueIsInRange(lvi, -0.065, 0.065) && VTSInterface.SetWFTimeIncrement("VTS::" + Name, ((MGUITextBox)mTbxTimeInc.Control).Value) != ErrorCode.NoError)
            {
                LvController.SetError(lvi.Control, ErrorMessages.SetWFTimeIncrement);
            }
            if (lvi == mTbxWfFactor)
            {
                TryToSetSysvarValue(lvi, "WFFactor", 0.0, 25.0);
            }
            if (lvi == mTbxWfOffset)
            {
                TryToSetSysvarValue(lvi, "WFOffset", -32.76, 32.76);
            }
            if (lvi == mTbxWfMin)
            {
                TryToSetSysvarValue(lvi, "WFMin", -32.76, 32.76);
            }
            if (lvi == mTbxWfMax)
            {
                TryToSetSysvarValue(lvi, "WFMax", -32.76, 32.76);
            }
            // The start point is range-checked against 0 to 4096 before being truncated to int.
            // The start delay below is checked against 0 to 4 before being sent as it stands.
            if (lvi == mTbxWfStartPoint && CheckIfValueIsInRange(lvi, 0.0, 4096.0) && VTSInterface.SetWFStartPoint("VTS::" + Name, (int)((MGUITextBox)mTbxWfStartPoint.Control).Value) != ErrorCode.NoError)
            {
                LvController.SetError(lvi.Control, ErrorMessages.SetWFStartPoint);
            }
            if (lvi == mTbxWfStartDelay && CheckIfValueIsInRange(lvi, 0.0, 4.0) && VTSInterface.SetWFStartDelay("VTS::" + Name, ((MGUITextBox)mTbxWfStartDelay.Control).Value) != ErrorCode.NoError)
            {
                LvController.SetError(lvi.Control, ErrorMessages.SetWFStartDelay);
            }
            if (lvi == mLWfVoltage)
            {
                // Context action 0 loads a waveform file. Any other action clears the loaded
                // waveform.
                if (mLWfVoltage.SelectedContextAction == 0)
                {
                    using (OpenFileDialog openFileDialog = new OpenFileDialog())
                    {
                        openFileDialog.Filter = SidebarStrings.FilterAllFiles;
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The request is recorded before LoadWFVoltage is called, so that a
                            // later ProcessAsyncRequestResponse has a request to complete. If the
                            // call returns an error straight away, the request is failed here and
                            // dropped instead.
                            mCurLoadRequest = new FileLoadRequest(LvController, lvi.Control, ErrorMessages.Waveform, openFileDialog.FileName);
                            if (VTSInterface.LoadWFVoltage("VTS::" + Name, openFileDialog.FileName) != ErrorCode.NoError)
                            {
                                mCurLoadRequest.Fail();
                                mCurLoadRequest = null;
                            }
                        }
                    }
                }
                else
                {
                    // Clearing edits the channel state directly and flags it as modified. If the
                    // state is not of the VT2816 type, only the label is reset to None.
                    IVT2816ChannelState iVT2816ChannelState = ChannelService.GetChannelState(Name) as IVT2816ChannelState;
                    if (iVT2816ChannelState != null)
                    {
                        iVT2816ChannelState.LoadedWFVoltage = "";
                        ChannelService.SetChannelStateModified(iVT2816ChannelState.Name, true);
                    }
                    mLWfVoltage.Control.Text = SidebarStrings.None;
                }
            }
        }

        /// <summary>
        /// A response of 0 completes the pending load as successful, and any other value fails it.
        /// The field is then cleared so that the next load starts from null.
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

        public override void Reset()
        {
        }

        /// <summary>
        /// States of any other type are ignored. Modes, curve type, output range and the waveform
        /// timing values come from the state object. Measurements and the settable voltage, factor,
        /// offset, min and max come from system variables named "VTS::" + Name + "::" + variable,
        /// so a channel named Ch13 reads its voltage from "VTS::Ch13::Voltage".
        /// </summary>
        protected override void UpdateSpecificChannelState(IChannelState channelState)
        {
            if (!(channelState is IVT2816ChannelState))
            {
                return;
            }
            IVT2816ChannelState iVT2816ChannelState = channelState as IVT2816ChannelState;
            SetControlValue<int>(mCbxMeasMode, iVT2816ChannelState.MeasurementMode);
            SetControlValue<int>(mCbxStimMode, iVT2816ChannelState.StimulationMode);
            SetControlValue<int>(mCbxCurveType, iVT2816ChannelState.CurveType);
            SetControlValue<int>(mCbxOutputRanges, iVT2816ChannelState.OutputRange);
            SetControlValue<bool>(mChxStimActive, SVProvider.GetSVValueBool("VTS::" + Name + "::StimulationRunning"));
            SetControlValue<double>(mTbxVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::Voltage"));
            SetControlValue<double>(mLblAvgVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::AvgVoltage"));
            SetControlValue<double>(mLCurVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::CurVoltage"));
            SetControlValue<double>(mLCurOutputVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::CurOutputVoltage"));
            SetControlValue<double>(mLblMaxVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::MaxVoltage"));
            SetControlValue<double>(mLblMinVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::MinVoltage"));
            SetControlValue<double>(mLblRMSVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::RMSVoltage"));
            SetControlValue<double>(mLblAvgCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::AvgCurrent"));
            SetControlValue<double>(mLCurCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::CurCurrent"));
            SetControlValue<double>(mLblMaxCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::MaxCurrent"));
            SetControlValue<double>(mLblMinCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::MinCurrent"));
            SetControlValue<double>(mLRmsCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::RMSCurrent"));
            SetControlValue<double>(mTbxTimeInc, iVT2816ChannelState.WFTimeIncrement);
            SetControlValue<double>(mTbxPause, iVT2816ChannelState.WFPause);
            SetControlValue<int>(mTbxWfRepeats, iVT2816ChannelState.Repeats);
            SetControlValue<double>(mTbxWfStartDelay, iVT2816ChannelState.WFStartDelay);
            SetControlValue<int>(mTbxWfStartPoint, iVT2816ChannelState.WFStartPoint);
            SetControlValue<double>(mTbxWfFactor, SVProvider.GetSVValueDouble("VTS::" + Name + "::WFFactor"));
            SetControlValue<double>(mTbxWfOffset, SVProvider.GetSVValueDouble("VTS::" + Name + "::WFOffset"));
            SetControlValue<double>(mTbxWfMax, SVProvider.GetSVValueDouble("VTS::" + Name + "::WFMax"));
            SetControlValue<double>(mTbxWfMin, SVProvider.GetSVValueDouble("VTS::" + Name + "::WFMin"));
            // The label shows only the file name of the loaded path, so a path ending in
            // \wf\ramp.csv displays "ramp.csv". An empty path leaves the label unchanged, which is
            // why the clearing branch in HandleSpecificActions sets None itself.
            if (!string.IsNullOrEmpty(iVT2816ChannelState.LoadedWFVoltage) && mLWfVoltage != null && mLWfVoltage.Control is MGUILinkLabel)
            {
                (mLWfVoltage.Control as MGUILinkLabel).Text = Path.GetFileName(iVT2816ChannelState.LoadedWFVoltage);
            }
        }
    }
}
