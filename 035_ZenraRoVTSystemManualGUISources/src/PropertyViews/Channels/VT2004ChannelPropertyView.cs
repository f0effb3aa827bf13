/*
 * Builds and drives the sidebar property view for one VT2004 channel: the constructor lays out
 * grouped list-view items for the general controls, the live measurements, and the constant, PWM
 * and user-waveform stimulation settings, picking the voltage limit and some items from the
 * hardware variant, the channel index and which properties exist. When the user edits an item,
 * HandleSpecificActions finds which field it is and either writes a system variable or calls
 * VTSInterface, marking the control with an error when a call fails. UpdateSpecificChannelState
 * fills the controls back from the channel state object and from system variables named "VTS::" +
 * Name + "::…". A waveform file load is kept in mCurLoadRequest until ProcessAsyncRequestResponse
 * settles it with the later asynchronous result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    /// <summary>
    /// Sidebar view for a VT2004 channel; its items are created once in the constructor and stay
    /// fixed afterwards, since every item field is readonly.
    /// </summary>
    internal class VT2004ChannelPropertyView : UserValuePropertyView
    {
        /// <summary>
        /// Adds four groups to config.ListviewController in a fixed order (General, Constant, PWM,
        /// Waveform), plus a Measurement group between General and Constant only when CurVoltage or
        /// CurResistance exists. Items whose property is missing are never created, so their fields
        /// stay null.
        /// </summary>
        public VT2004ChannelPropertyView(PropertyViewConfig config) : base(config)
        {
            // Any variant above zero allows 40 V and zero or less allows 27 V; for example variant
            // 1 gives 40, variant 0 gives 27. The limit caps the constant voltage, the PWM
            // high/low voltages and WFMin/WFMax in HandleSpecificActions.
            int variant = config.HardwareVariant;
            mMaxOutputVoltage = (variant > 0) ? 40 : 27;

            // ----------------------------------------- //
            //                  General                  //
            // ----------------------------------------- //

            ListViewGroup grpGeneral = config.ListviewController.AddGroup(SidebarStrings.VT2004GroupGeneral);

            // VT Port specific combo box

            if (config.ChannelIndex == 0)
            {
                // Channel 0 gets all five stimulation modes, including the entry paired with value
                // 2; HandleSpecificActions swaps the curve-type list only when the mode value is
                // 2.
                var stimTypes = new[]
                {
                    new Tuple<String, Int32>(SidebarStrings.StimMode_a, 0),
                    new Tuple<String, Int32>(SidebarStrings.StimMode_b, 1),
                    new Tuple<String, Int32>(SidebarStrings.StimMode_c, 2),
                    new Tuple<String, Int32>(SidebarStrings.StimMode_d, 3),
                    new Tuple<String, Int32>(SidebarStrings.StimMode_e, 4),
                };

                mCbxStimMode = new MGUIListViewItemComboBox(SidebarStrings.StimMode, stimTypes);

            }
            else
            {
                // Every other channel gets the same list without StimMode_c, so the pair with
                // value 2 is left out while values 3 and 4 keep their numbers.
                var stimTypes = new[]
                {
                    new Tuple<String, Int32>(SidebarStrings.StimMode_a, 0),
                    new Tuple<String, Int32>(SidebarStrings.StimMode_b, 1),
                    new Tuple<String, Int32>(SidebarStrings.StimMode_d, 3),
                    new Tuple<String, Int32>(SidebarStrings.StimMode_e, 4),
                };

                mCbxStimMode = new MGUIListViewItemComboBox(SidebarStrings.StimMode, stimTypes);
            }

            // The mode combo box is added to the General group before the curve type and the
            // start/stop links, which fixes their order in that group.
            config.ListviewController.AddItem(mCbxStimMode, grpGeneral);

            // Voltage specific combo box
            mCbxCurveType = new MGUIListViewItemComboBox(SidebarStrings.CurveType, mCurveTypesAll);
            // Starts with the full curve-type list; HandleSpecificActions may replace its entries
            // later, depending on the chosen mode.
            config.ListviewController.AddItem(mCbxCurveType, grpGeneral);

            // start / stop stimulation
            mLlStartStim = new MGUIListViewItemLinkLabel(SidebarStrings.StartStim, SidebarStrings.Start);
            config.ListviewController.AddItem(mLlStartStim, grpGeneral);
            mLlStopStim = new MGUIListViewItemLinkLabel(SidebarStrings.StopStim, SidebarStrings.Stop);
            config.ListviewController.AddItem(mLlStopStim, grpGeneral);

            // indicator for started/stopped stimulation
            if (HasProperty("StimulationRunning"))
            {
                // Created only when the channel has a StimulationRunning property; otherwise
                // mChxStimActive stays null.
                mChxStimActive = new MGUIListViewItemCheckBox(SidebarStrings.StimActive);
                config.ListviewController.AddItem(mChxStimActive, grpGeneral);
                // Read-only because UpdateSpecificChannelState sets it from the StimulationRunning
                // system variable rather than from user input.
                mChxStimActive.ReadOnly = true;
            }


            // --------------------------------------------- //
            //              Current values                   //
            // --------------------------------------------- //

            // Current values, if applicable
            if (HasProperty("CurVoltage") || HasProperty("CurResistance"))
            {
                // The group is created only inside this check, so a channel with neither
                // measurement has no empty Measurement group.
                ListViewGroup grpCurrentValues = config.ListviewController.AddGroup(SidebarStrings.VT2004GroupMeasurement);
                if (HasProperty("CurVoltage"))
                {
                    // Unit text passed next to the label; the value comes from the CurVoltage
                    // system variable in UpdateSpecificChannelState.
                    mLblCurVoltage = new MGUIListViewItemLabel(SidebarStrings.VT2004CurVoltage, "V");
                    config.ListviewController.AddItem(mLblCurVoltage, grpCurrentValues);
                }
                if (HasProperty("CurResistance"))
                {
                    mLblCurResistance = new MGUIListViewItemLabel(SidebarStrings.VT2004CurResistance, "Ω");
                    config.ListviewController.AddItem(mLblCurResistance, grpCurrentValues);
                }
            }

            // -------------------------------------------------------- //
            //              Stimulation Mode "Constant Values"          //
            // -------------------------------------------------------- //

            // Constant Voltage/Resistance
            ListViewGroup grpConstant = config.ListviewController.AddGroup(SidebarStrings.VT2004GroupConstant);

            // Voltage and resistance boxes are always added; only Poti below depends on the
            // channel's properties.
            mTbxVoltage = new MGUIListViewItemTextBox(SidebarStrings.VT2004Voltage, "V");
            config.ListviewController.AddItem(mTbxVoltage, grpConstant);
            mTbxResistance = new MGUIListViewItemTextBox(SidebarStrings.VT2004Resistance, "Ω");
            config.ListviewController.AddItem(mTbxResistance, grpConstant);

            //Poti only at VT Port
            if (HasProperty("Poti"))
            {
                // Only created when a Poti property exists; otherwise mTbxPoti stays null and no
                // edit can match it in HandleSpecificActions.
                mTbxPoti = new MGUIListViewItemTextBox(SidebarStrings.VT2004Poti, "%");
                config.ListviewController.AddItem(mTbxPoti, grpConstant);
            }

            // --------------------------------------------------------- //
            //              Stimulation Mode "Pulse Width Modulation"    //
            // --------------------------------------------------------- //

            ListViewGroup grpPWM = config.ListviewController.AddGroup(SidebarStrings.VT2004GroupPWM);

            // Frequency and duty cycle are written as system variables PWMFreq and PWMDC, while
            // the four high/low values below go through VTSInterface calls.
            mTbxFrequency = new MGUIListViewItemTextBox(SidebarStrings.VT2004Frequency, "Hz");
            config.ListviewController.AddItem(mTbxFrequency, grpPWM);

            mTbxDutyCycle = new MGUIListViewItemTextBox(SidebarStrings.VT2004DutyCycle, "%");
            config.ListviewController.AddItem(mTbxDutyCycle, grpPWM);

            mTbxResHigh = new MGUIListViewItemTextBox(SidebarStrings.VT2004ResHigh, "Ω");
            config.ListviewController.AddItem(mTbxResHigh, grpPWM);

            mTbxResLow = new MGUIListViewItemTextBox(SidebarStrings.VT2004ResLow, "Ω");
            config.ListviewController.AddItem(mTbxResLow, grpPWM);

            mTbxVoltageHigh = new MGUIListViewItemTextBox(SidebarStrings.VT2004VoltageHigh, "V");
            config.ListviewController.AddItem(mTbxVoltageHigh, grpPWM);

            mTbxVoltageLow = new MGUIListViewItemTextBox(SidebarStrings.VT2004VoltageLow, "V");
            config.ListviewController.AddItem(mTbxVoltageLow, grpPWM);


            // wave form start parameters

            mTbxPWMRepeats = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004Repeats, "", true);
            // Repeats and start delay are not added one by one but combined into a single array
            // item under the PWM group.
            mTbxPWMStartDelay = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartDelay, "s");
            // The list order sets the order of the sub-items inside the array item: repeats first,
            // then start delay.
            var listPWM = new List<MGUIListViewItem> { mTbxPWMRepeats, mTbxPWMStartDelay };
            // The array item shares its heading string with the waveform parameters array further
            // down.
            var itemsArrayPWM = new MGUIListViewItemArray(SidebarStrings.VT2004WFParams, listPWM);

            config.ListviewController.AddItem(itemsArrayPWM, grpPWM);

            // --------------------------------------------------------- //
            //              Stimulation Mode "User Waveform"             //
            // --------------------------------------------------------- //

            ListViewGroup grpWF = config.ListviewController.AddGroup(SidebarStrings.VT2004GroupWaveform);

            // Link labels start with SidebarStrings.None as their text; Reset and the unload
            // branches put that text back, and UpdateSpecificChannelState replaces it with a file
            // name when one is loaded.
            mLlWfResistance = new MGUIListViewItemLinkLabel(SidebarStrings.VT2004WFResistance, SidebarStrings.None, true);
            config.ListviewController.AddItem(mLlWfResistance, grpWF);

            mLlWfVoltage = new MGUIListViewItemLinkLabel(SidebarStrings.VT2004WFVoltage, SidebarStrings.None, true);
            config.ListviewController.AddItem(mLlWfVoltage, grpWF);

            // waveform start parameters
            mTbxTimeInc = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004TimeInc, "s");
            // Like the PWM sub-items, each waveform parameter label is prefixed with two spaces
            // and then bundled into one array item.
            mTbxPause = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004Pause, "s");
            mTbxWfRepeats = new MGUIListViewItemTextBox("  " + SidebarStrings.VT200Repeats, "", true);
            mTbxWfFactor = new MGUIListViewItemTextBox("  " + SidebarStrings.WFFactor, "");
            mTbxWfOffset = new MGUIListViewItemTextBox("  " + SidebarStrings.WFOffset, "");
            mTbxWfMin = new MGUIListViewItemTextBox("  " + SidebarStrings.WFMin, "");
            mTbxWfMax = new MGUIListViewItemTextBox("  " + SidebarStrings.WFMax, "");
            mTbxWfStartDelay = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartDelay, "s");
            mTbxWfStartPoint = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartPoint, "", true);
            // Sets the on-screen order of the nine waveform parameters, which differs from the
            // order the fields are declared in.
            var listWF = new List<MGUIListViewItem> { mTbxTimeInc, mTbxPause, mTbxWfRepeats, mTbxWfFactor, mTbxWfOffset, mTbxWfMin, mTbxWfMax, mTbxWfStartDelay, mTbxWfStartPoint };
            // Uses the same VT2004WFParams heading as the PWM array.
            var itemsArrayWF = new MGUIListViewItemArray(SidebarStrings.VT2004WFParams, listWF);

            config.ListviewController.AddItem(itemsArrayWF, grpWF);
        }

        /// <summary>
        /// Settles the pending waveform load: a response of 0 counts as success and any other value
        /// as failure. The request is set up in HandleSpecificActions just before LoadWFVoltage or
        /// LoadWFResistance is called.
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

            // Cleared after it is settled, so a later response cannot settle the same request a
            // second time.
            mCurLoadRequest = null;
        }

        /// <summary>
        /// Only puts the two waveform link labels back to None; every other control keeps its value
        /// until the next UpdateSpecificChannelState.
        /// </summary>
        public override void Reset()
        {
            // UpdateSpecificChannelState only writes these labels when a path is set, so without
            // this reset a stale file name would remain.
            mLlWfResistance.Control.Text = SidebarStrings.None;
            mLlWfVoltage.Control.Text = SidebarStrings.None;
        }

        /// <summary>
        /// Compares the item that was acted on by reference against each field in a row of separate
        /// if blocks; fields left null never match. Direct settings come first, then the waveform
        /// load/unload link labels. Each setter either calls TryToSetSysvarValue with a range or
        /// checks the range with CheckIfValueIsInRange and then calls VTSInterface, reporting a
        /// non-NoError result through LvController.SetError.
        /// </summary>
        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            // this first section handles the direct settings of items

            // Stimulation Mode
            if (lvi == mCbxStimMode)
            {
                // Leaves the method early if the control is not an MGUIComboBox, which also skips
                // all later checks for this call.
                var controlStimMode = mCbxStimMode.Control as MGUIComboBox;
                if (controlStimMode == null) return;

                // Sends the mode first; the curve-type list below is then rebuilt to match it.
                VTSInterface.SetStimulationMode("VTS::" + Name, controlStimMode.Value);

                // set combobox items to the respectively defined set of curve types
                if (controlStimMode.Value == 2)
                {
                    ((MGUIComboBox)mCbxCurveType.Control).Items.Clear();
                    // Mode 2 limits the curve types to the two entries in mCurveTypesPoti and sets
                    // the selection back to 0, so a choice from the larger list cannot stay
                    // selected.
                    foreach (Tuple<String, Int32> item in mCurveTypesPoti)
                    {
                        ((MGUIComboBox)mCbxCurveType.Control).Items.Add(item.Item1);
                    }

                    ((MGUIComboBox)mCbxCurveType.Control).Value = 0;
                }
                else if (((MGUIComboBox)mCbxCurveType.Control).Items.Count == mCurveTypesPoti.Count)
                {
                    ((MGUIComboBox)mCbxCurveType.Control).Items.Clear();
                    // Any other mode brings back the full list, but only when the box currently
                    // holds exactly as many entries as the Poti list (2). When it already holds
                    // the full list of 4, it is left alone and the current selection is kept.
                    foreach (Tuple<String, Int32> item in mCurveTypesAll)
                    {
                        ((MGUIComboBox)mCbxCurveType.Control).Items.Add(item.Item1);
                    }

                    ((MGUIComboBox)mCbxCurveType.Control).Value = 0;
                }
            }
            // Curve Type
            if (lvi == mCbxCurveType)
            {
                // Sends the Value of the curve-type combo box as is, whether the full list or the
                // Poti list is loaded at the time.
                VTSInterface.SetCurveType("VTS::" + Name, ((MGUIComboBox)mCbxCurveType.Control).Value);
            }

            // Start Stimulation
            if (lvi == mLlStartStim)
            {
                // Start and stop only send the command; the StimActive checkbox shows the result
                // on the next state update, read from the StimulationRunning system variable.
                VTSInterface.StartStimulation("VTS::" + Name);
            }
            // Stop Stimulation
            if (lvi == mLlStopStim)
            {
                VTSInterface.StopStimulation("VTS::" + Name);
            }
            // Voltage
            if (lvi == mTbxVoltage)
            {
                // The upper limit follows the hardware variant, so 30 V is in range on a 40 V
                // variant but not on a 27 V one.
                TryToSetSysvarValue(lvi, "Voltage", 0, mMaxOutputVoltage);
            }
            // Resistance
            if (lvi == mTbxResistance)
            {
                // The resistance is checked first with an extra -1 argument, and only then written
                // to the Resistor system variable with a lower bound of -1 and an upper bound of
                // 250000.
                if (CheckIfValueIsInRange(lvi, 0, 250000, -1))
                {
                    TryToSetSysvarValue(lvi, "Resistor", -1, 250000);
                }
            }
            // Poti
            if (lvi == mTbxPoti)
            {
                // Poti is a percentage, held to 0–100.
                TryToSetSysvarValue(lvi, "Poti", 0, 100);
            }
            // PWM Frequency
            if (lvi == mTbxFrequency)
            {
                // The frequency range is 0.1 to 25000, so 0 Hz is rejected while 0.1 Hz passes.
                TryToSetSysvarValue(lvi, "PWMFreq", 0.1, 25000);
            }
            if (lvi == mTbxDutyCycle)
            {
                TryToSetSysvarValue(lvi, "PWMDC", 0, 100);
            }
            // PWM repeats
            if (lvi == mTbxPWMRepeats)
            {
                // The value is checked against 0–65535 before it is cast to int; a value outside
                // that range never reaches the cast or the interface call.
                if (CheckIfValueIsInRange(lvi, 0, 65535))
                {
                    // On a failed call the error goes onto the item's own control, and the value
                    // stays in the text box.
                    if (VTSInterface.SetPWMRepeats("VTS::" + Name, (int)((MGUITextBox)mTbxPWMRepeats.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);
                    }
                }
            }
            // PWM start delay
            if (lvi == mTbxPWMStartDelay)
            {
                // The PWM start delay uses the same SetWFStartDelay call and 0–4 s range as the
                // waveform start delay below; both boxes are also filled from the same
                // WFStartDelay field.
                if (CheckIfValueIsInRange(lvi, 0, 4))
                {
                    if (VTSInterface.SetWFStartDelay("VTS::" + Name, ((MGUITextBox)mTbxPWMStartDelay.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFStartDelay);
                    }
                }
            }
            // PWM ResHigh
            if (lvi == mTbxResHigh)
            {
                // The PWM resistance high and low both accept 1 to 250000, with the same -1 extra
                // argument as the constant resistance check.
                if (CheckIfValueIsInRange(lvi, 1, 250000, -1))
                {
                    if (VTSInterface.SetPWMResistanceHigh("VTS::" + Name, ((MGUITextBox)mTbxResHigh.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetPWMResistanceHigh);
                    }
                }
            }
            // PWM ResLow
            if (lvi == mTbxResLow)
            {
                if (CheckIfValueIsInRange(lvi, 1, 250000, -1))
                {
                    if (VTSInterface.SetPWMResistanceLow("VTS::" + Name, ((MGUITextBox)mTbxResLow.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetPWMResistanceLow);
                    }
                }
            }
            // PWM VoltageHigh
            if (lvi == mTbxVoltageHigh)
            {
                // PWM high and low voltages share the variant limit mMaxOutputVoltage.
                if (CheckIfValueIsInRange(lvi, 0, mMaxOutputVoltage))
                {
                    if (VTSInterface.SetPWMVoltageHigh("VTS::" + Name, ((MGUITextBox)mTbxVoltageHigh.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetPWMVoltageHigh);
                    }
                }
            }
            // PWM VoltageLow
            if (lvi == mTbxVoltageLow)
            {
                if (CheckIfValueIsInRange(lvi, 0, mMaxOutputVoltage))
                {
                    if (VTSInterface.SetPWMVoltageLow("VTS::" + Name, ((MGUITextBox)mTbxVoltageLow.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetPWMVoltageLow);
                    }
                }
            }
            // Repeats
            if (lvi == mTbxWfRepeats)
            {
                // The waveform repeats box calls the same SetPWMRepeats as the PWM repeats box,
                // and both are filled from chStateVT.Repeats.
                if ((mTbxWfRepeats != null) && (CheckIfValueIsInRange(lvi, 0, 65535)))
                {
                    if (VTSInterface.SetPWMRepeats("VTS::" + Name, (int)((MGUITextBox)mTbxWfRepeats.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);
                    }
                }
            }
            // Pause
            if (lvi == mTbxPause)
            {
                // The pause range is 0–4294.
                if ((mTbxPause != null) && (CheckIfValueIsInRange(lvi, 0, 4294)))
                {
                    if (VTSInterface.SetWFPause("VTS::" + Name, ((MGUITextBox)mTbxPause.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFPause);
                    }
                }
            }
            // TimeInc
            if (lvi == mTbxTimeInc)
            {
                // The time increment is the only range here that goes below zero: from -0.065 to
                // 0.065.
                if ((mTbxTimeInc != null) && (CheckIfValueIsInRange(lvi, -0.065, 0.065)))
                {
                    if (VTSInterface.SetWFTimeIncrement("VTS::" + Name, ((MGUITextBox)mTbxTimeInc.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFTimeIncrement);
                    }
                }
            }
            // WFFactor
            if (lvi == mTbxWfFactor)
            {
                // Factor accepts 0–25 and offset accepts -32 to 32; both are written as system
                // variables.
                TryToSetSysvarValue(lvi, "WFFactor", 0, 25);
            }
            // WFOffset
            if (lvi == mTbxWfOffset)
            {
                TryToSetSysvarValue(lvi, "WFOffset", -32, 32);
            }
            // WFMin
            if (lvi == mTbxWfMin)
            {
                // WFMin and WFMax are each checked only against 0 and the variant voltage limit,
                // not against each other.
                TryToSetSysvarValue(lvi, "WFMin", 0, mMaxOutputVoltage);
            }
            // WFMax
            if (lvi == mTbxWfMax)
            {
                TryToSetSysvarValue(lvi, "WFMax", 0, mMaxOutputVoltage);
            }
            // StartPoint
            if (lvi == mTbxWfStartPoint)
            {

                // The start point is checked against 0–4096 and then cast to int for
                // SetWFStartPoint.
                if (CheckIfValueIsInRange(lvi, 0, 4096))
                {
                    if (VTSInterface.SetWFStartPoint("VTS::" + Name, (int)((MGUITextBox)mTbxWfStartPoint.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFStartPoint);
                    }
                }
            }
            // StartDelay
            if (lvi == mTbxWfStartDelay)
            {
                if (CheckIfValueIsInRange(lvi, 0, 4))
                {
                    if (VTSInterface.SetWFStartDelay("VTS::" + Name, ((MGUITextBox)mTbxWfStartDelay.Control).Value) != ErrorCode.NoError)
                    {
                        LvController.SetError(lvi.Control, ErrorMessages.SetWFStartDelay);
                    }
                }
            }

            // this section handles the loading and unloading of files

            // Load/Unload Voltage
            if (lvi == mLlWfVoltage)
            {
                // A context action of 0 opens a file to load; any other value unloads the voltage
                // waveform.
                if (mLlWfVoltage.SelectedContextAction == 0)
                {
                    // The dialog is disposed when the using block ends, so the request below keeps
                    // the chosen file name as a string rather than holding onto the dialog.
                    using (var ofd = new OpenFileDialog())
                    {
                        ofd.Filter = SidebarStrings.FilterAllFiles;

                        // Cancelling the dialog changes nothing, and the resistance waveform stays
                        // loaded.
                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            // we need to unload the resistance curve as they are loaded mutually exclusive
                            var channelState = ChannelService.GetChannelState(Name) as IVT2004ChannelState;
                            // Only the channel state's LoadedWFResistance and the label are
                            // cleared here; unlike the unload branch, the channel state is not
                            // marked modified on this path.
                            if (channelState != null) channelState.LoadedWFResistance = "";
                            mLlWfResistance.Control.Text = SidebarStrings.None;

                            // The request is stored before the load call so that an asynchronous
                            // answer arriving through ProcessAsyncRequestResponse can find it.
                            mCurLoadRequest = new FileLoadRequest(LvController, lvi.Control, ErrorMessages.Waveform, ofd.FileName);

                            // A direct error fails the request at once and clears it, so no
                            // asynchronous response is left pending for it.
                            if (VTSInterface.LoadWFVoltage("VTS::" + Name, ofd.FileName) != ErrorCode.NoError)
                            {
                                mCurLoadRequest.Fail();
                                mCurLoadRequest = null;
                            }
                        }
                    }
                }
                else
                {
                    // Unloading clears LoadedWFVoltage and marks the channel state modified; if
                    // the state is not an IVT2004ChannelState, only the label is reset.
                    var channelState = ChannelService.GetChannelState(Name) as IVT2004ChannelState;

                    if (channelState != null)
                    {
                        channelState.LoadedWFVoltage = "";
                        ChannelService.SetChannelStateModified(channelState.Name, true);
                    }

                    mLlWfVoltage.Control.Text = SidebarStrings.None;
                }
            }
            // Load/Unload Resistance
            if (lvi == mLlWfResistance)
            {
                // Same flow as the voltage waveform with the roles reversed: loading a resistance
                // curve clears the voltage curve and label first.
                if (mLlWfResistance.SelectedContextAction == 0)
                {
                    using (var ofd = new OpenFileDialog())
                    {
                        ofd.Filter = SidebarStrings.FilterAllFiles;

                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            // we need to unload the voltage curve as they are loaded mutually exclusive
                            var channelState = ChannelService.GetChannelState(Name) as IVT2004ChannelState;
                            if (channelState != null) channelState.LoadedWFVoltage = "";
                            mLlWfVoltage.Control.Text = SidebarStrings.None;

                            // Replaces any request still held in mCurLoadRequest;
                            // ProcessAsyncRequestResponse only ever settles the most recent one.
                            mCurLoadRequest = new FileLoadRequest(LvController, lvi.Control, ErrorMessages.Waveform, ofd.FileName);

                            if (VTSInterface.LoadWFResistance("VTS::" + Name, ofd.FileName) != ErrorCode.NoError)
                            {
                                mCurLoadRequest.Fail();
                                mCurLoadRequest = null;
                            }
                        }
                    }
                }
                else
                {
                    var channelState = ChannelService.GetChannelState(Name) as IVT2004ChannelState;

                    if (channelState != null)
                    {
                        channelState.LoadedWFResistance = "";
                        ChannelService.SetChannelStateModified(channelState.Name, true);
                    }

                    mLlWfResistance.Control.Text = SidebarStrings.None;
                }
            }
        }

        /// <summary>
        /// Does nothing unless the state is an IVT2004ChannelState. Mode, curve type, PWM limits,
        /// repeats and waveform timing come from the state object, while voltage, resistance,
        /// frequency, duty cycle, the live measurements and the waveform factor/offset/min/max come
        /// from system variables.
        /// </summary>
        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
            if (!(chState is IVT2004ChannelState))
                return;

            var chStateVT = chState as IVT2004ChannelState;

            // The curve type is set after the mode, using whatever list the combo box currently
            // holds; the list itself is only swapped in HandleSpecificActions.
            SetControlValue(mCbxStimMode, chStateVT.StimulationMode);
            SetControlValue(mCbxCurveType, chStateVT.CurveType);

            // The system variable names follow "VTS::" + Name + "::" + property, the same names
            // the setters use in HandleSpecificActions.
            SetControlValue(mTbxVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::Voltage"));
            SetControlValue(mTbxResistance, SVProvider.GetSVValueDouble("VTS::" + Name + "::Resistor"));

            // The same Repeats value fills both the PWM and the waveform repeats boxes.
            SetControlValue(mTbxPWMRepeats, chStateVT.Repeats);
            SetControlValue(mTbxVoltageHigh, chStateVT.PWMVoltageHigh);
            SetControlValue(mTbxVoltageLow, chStateVT.PWMVoltageLow);
            SetControlValue(mTbxResHigh, chStateVT.PWMResistanceHigh);
            SetControlValue(mTbxResLow, chStateVT.PWMResistanceLow);
            SetControlValue(mTbxFrequency, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMFreq"));
            SetControlValue(mTbxDutyCycle, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMDC"));

            // These four may be null fields when the property was missing at construction; the
            // values are still read and passed to SetControlValue.
            SetControlValue(mChxStimActive, SVProvider.GetSVValueBool("VTS::" + Name + "::StimulationRunning"));
            SetControlValue(mTbxPoti, SVProvider.GetSVValueDouble("VTS::" + Name + "::Poti"));
            SetControlValue(mLblCurResistance, SVProvider.GetSVValueDouble("VTS::" + Name + "::CurResistance"));
            SetControlValue(mLblCurVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::CurVoltage"));

            // Time increment, pause, start delay and start point come from the channel state
            // instead of system variables.
            SetControlValue(mTbxTimeInc, chStateVT.WFTimeIncrement);
            SetControlValue(mTbxPause, chStateVT.WFPause);
            SetControlValue(mTbxWfRepeats, chStateVT.Repeats);
            SetControlValue(mTbxWfFactor, SVProvider.GetSVValueDouble("VTS::" + Name + "::WFFactor"));
            SetControlValue(mTbxWfOffset, SVProvider.GetSVValueDouble("VTS::" + Name + "::WFOffset"));
            SetControlValue(mTbxWfMax, SVProvider.GetSVValueDouble("VTS::" + Name + "::WFMax"));
            SetControlValue(mTbxWfMin, SVProvider.GetSVValueDouble("VTS::" + Name + "::WFMin"));
            SetControlValue(mTbxWfStartDelay, chStateVT.WFStartDelay);
            // The PWM start delay box shows the same WFStartDelay as the waveform start delay box.
            SetControlValue(mTbxPWMStartDelay, chStateVT.WFStartDelay);
            SetControlValue(mTbxWfStartPoint, chStateVT.WFStartPoint);

            // Only the file name is shown, so "C:\data\ramp.csv" becomes "ramp.csv". An empty or
            // null path leaves the label as it is, which Reset or an unload sets to None.
            if (!String.IsNullOrEmpty(chStateVT.LoadedWFResistance))
            {
                SetControlValue(mLlWfResistance, Path.GetFileName(chStateVT.LoadedWFResistance));
            }
            if (!String.IsNullOrEmpty(chStateVT.LoadedWFVoltage))
            {
                SetControlValue(mLlWfVoltage, Path.GetFileName(chStateVT.LoadedWFVoltage));
            }
        }

        /// <summary>
        /// Maximum output voltage of the configured hardware variant
        /// </summary>
        private readonly double mMaxOutputVoltage;

        // Stimulation Mode
        private readonly MGUIListViewItemComboBox mCbxStimMode;

        // Voltage/Resistance
        private readonly MGUIListViewItemComboBox mCbxCurveType;

        // Start/Stop Stimulation
        private readonly MGUIListViewItemCheckBox mChxStimActive;
        /// <summary>
        /// Link labels for starting and stopping; selecting them sends StartStimulation or
        /// StopStimulation for this channel.
        /// </summary>
        private readonly MGUIListViewItemLinkLabel mLlStartStim;
        private readonly MGUIListViewItemLinkLabel mLlStopStim;

        // Current values, if applicable
        private readonly MGUIListViewItemLabel mLblCurResistance;
        /// <summary>
        /// Read-only measurement labels; they and mLblCurResistance are null when the matching
        /// property is missing.
        /// </summary>
        private readonly MGUIListViewItemLabel mLblCurVoltage;

        // Connstant Voltage/Resistance
        private readonly MGUIListViewItemTextBox mTbxPoti;
        /// <summary>
        /// Written to the Resistor system variable.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxResistance;
        /// <summary>
        /// Written to the Voltage system variable, capped by mMaxOutputVoltage.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxVoltage;

        // Stimulation Mode "Pulse Width Modulation"
        private readonly MGUIListViewItemTextBox mTbxFrequency;
        /// <summary>
        /// Percentage, written to the PWMDC system variable.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxDutyCycle;

        /// <summary>
        /// Sent through SetPWMResistanceHigh, in the range 1–250000.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxResHigh;
        private readonly MGUIListViewItemTextBox mTbxResLow;
        /// <summary>
        /// Sent through SetPWMVoltageHigh, in the range 0 to mMaxOutputVoltage.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxVoltageHigh;
        private readonly MGUIListViewItemTextBox mTbxVoltageLow;

        /// <summary>
        /// Sub-item of the PWM parameters array; cast to int before SetPWMRepeats.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxPWMRepeats;

        // Stimulation Mode "User Waveform"
        private readonly MGUIListViewItemLinkLabel mLlWfResistance;
        /// <summary>
        /// Voltage waveform link; it stays mutually exclusive with mLlWfResistance when a file is
        /// loaded.
        /// </summary>
        private readonly MGUIListViewItemLinkLabel mLlWfVoltage;
        private readonly MGUIListViewItemTextBox mTbxWfMax;
        private readonly MGUIListViewItemTextBox mTbxWfMin;
        private readonly MGUIListViewItemTextBox mTbxWfOffset;
        /// <summary>
        /// Sub-item of the waveform parameters array; cast to int before SetWFStartPoint.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxWfStartPoint;
        private readonly MGUIListViewItemTextBox mTbxWfFactor;
        private readonly MGUIListViewItemTextBox mTbxWfStartDelay;
        /// <summary>
        /// Shares SetPWMRepeats and the Repeats state field with mTbxPWMRepeats.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxWfRepeats;
        private readonly MGUIListViewItemTextBox mTbxPause;
        private readonly MGUIListViewItemTextBox mTbxTimeInc;

        /// <summary>
        /// PWM start delay; uses SetWFStartDelay like mTbxWfStartDelay.
        /// </summary>
        private readonly MGUIListViewItemTextBox mTbxPWMStartDelay;
        //keep reference to current load request for updating
        private FileLoadRequest mCurLoadRequest;

        /// <summary>
        /// Full curve-type list used in every mode except 2; the paired values are 0, 1, 2 and 4,
        /// skipping 3. HandleSpecificActions compares list sizes, not contents, to tell which list
        /// the combo box holds.
        /// </summary>
        private readonly List<Tuple<string, Int32>> mCurveTypesAll = new List<Tuple<String, Int32>>
        {
            new Tuple<String, Int32>(SidebarStrings.CurveType_a, 0),
            new Tuple<String, Int32>(SidebarStrings.CurveType_b, 1),
            new Tuple<String, Int32>(SidebarStrings.CurveType_c, 2),
            new Tuple<String, Int32>(SidebarStrings.CurveType_FPGA, 4)
        };

        /// <summary>
        /// Shorter list for mode 2, keeping only the CurveType_a and CurveType_FPGA entries; its
        /// Count of 2 is what HandleSpecificActions checks before restoring the full list.
        /// </summary>
        private readonly List<Tuple<string, Int32>> mCurveTypesPoti = new List<Tuple<String, Int32>>
        {
            new Tuple<String, Int32>(SidebarStrings.CurveType_a, 0),
            new Tuple<String, Int32>(SidebarStrings.CurveType_FPGA, 4)
        };
    }
}
