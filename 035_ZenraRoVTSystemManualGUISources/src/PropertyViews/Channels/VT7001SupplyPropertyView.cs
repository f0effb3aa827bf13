/*
 * Builds and drives the sidebar property page for a VT7001 supply channel. The constructor adds
 * list-view items into three groups, some only when the channel exposes a matching property.
 * HandleSpecificActions turns user edits and link clicks into VTSInterface calls addressed as
 * "VTS::" plus the channel name. UpdateSpecificChannelState writes channel-state and
 * system-variable values back into the controls. Waveform loading is asynchronous: a
 * FileLoadRequest is kept in mCurLoadRequest until ProcessAsyncRequestResponse reports the
 * outcome.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
    internal class VT7001SupplyPropertyView : UserValuePropertyView
    {
        #region Fields

        private readonly MGUIListViewItemComboBox mCbxMaxCurrentMode;
        private readonly MGUIListViewItemComboBox mCbxRefVoltageMode;
        private readonly MGUIListViewItemCheckBox mChxStimActive;
        private readonly MGUIListViewItemLabel mLblActVoltage;
        private readonly MGUIListViewItemLinkLabel mLlFile;
        private readonly MGUIListViewItemLinkLabel mLlStartStim;
        private readonly MGUIListViewItemLinkLabel mLlStopStim;
        private readonly string mParentModuleName;
        private readonly MGUIListViewItemTextBox mTbxMaxCurrent;
        private readonly MGUIListViewItemTextBox mTbxMaxCurrentFactor;
        private readonly MGUIListViewItemTextBox mTbxPause;
        private readonly MGUIListViewItemTextBox mTbxRefVoltage;
        private readonly MGUIListViewItemTextBox mTbxRefVoltageFactor;
        private readonly MGUIListViewItemTextBox mTbxTimeInc;
        private readonly MGUIListViewItemTextBox mTbxWfRepeats;
        /// <summary>
        /// Pending waveform load, set just before LoadWFVoltage is called and cleared once the
        /// outcome is known; null when no load is outstanding.
        /// </summary>
        private FileLoadRequest mCurLoadRequest;

        #endregion Fields

        #region Constructors

        public VT7001SupplyPropertyView(PropertyViewConfig config) : base(config, 0, false)
        {
            // Kept so RequestChannelUpdate can refresh the parent module's state as well as this
            // channel's.
            mParentModuleName = config.ParentModuleName;

            // In order, the groups receive the voltage readout, the reference-voltage and
            // max-current settings, and the waveform and stimulation items.
            var grp0 = config.ListviewController.AddGroup(SidebarStrings.VT7001SupMeasurement);
            var grp1 = config.ListviewController.AddGroup(SidebarStrings.VT7001SupOutput);
            var grp2 = config.ListviewController.AddGroup(SidebarStrings.VT7001SupWFOutput);

            // The actual-voltage label exists only when the channel has an ActVoltage property, so
            // mLblActVoltage can stay null.
            if (HasProperty("ActVoltage"))
            {
                mLblActVoltage = new MGUIListViewItemLabel(SidebarStrings.ActVoltage, "V", 3);
                config.ListviewController.AddItem(mLblActVoltage, grp0);
            }

            mCbxRefVoltageMode = new MGUIListViewItemComboBox(SidebarStrings.VT7001SupModeRefVoltage,
                new[]
                {
                    SidebarStrings.VT7001SupModeRefVoltage_a,
                    SidebarStrings.VT7001SupModeRefVoltage_b,
                    SidebarStrings.VT7001SupModeRefVoltage_c
                });
            config.ListviewController.AddItem(mCbxRefVoltageMode, grp1);


            // Added only when the channel has a MaxCurrent property, the same condition as the
            // max-current items below.
            if (HasProperty("MaxCurrent"))
            {
                mTbxRefVoltageFactor = new MGUIListViewItemTextBox(SidebarStrings.VT7001SupFactorRefVoltage, "");
                config.ListviewController.AddItem(mTbxRefVoltageFactor, grp1);
            }

            mTbxRefVoltage = new MGUIListViewItemTextBox(SidebarStrings.VT7001SupRefVoltage, "V");
            config.ListviewController.AddItem(mTbxRefVoltage, grp1);

            if (HasProperty("MaxCurrent"))
            {
                mCbxMaxCurrentMode = new MGUIListViewItemComboBox(SidebarStrings.VT7001SupModeMaxCurrent,
                    new[]
                    {
                        SidebarStrings.VT7001SupModeMaxCurrent_a,
                        SidebarStrings.VT7001SupModeMaxCurrent_b
                    });
                config.ListviewController.AddItem(mCbxMaxCurrentMode, grp1);

                mTbxMaxCurrentFactor = new MGUIListViewItemTextBox(SidebarStrings.VT7001SupFactorMaxCurrent, "");
                config.ListviewController.AddItem(mTbxMaxCurrentFactor, grp1);

                mTbxMaxCurrent = new MGUIListViewItemTextBox(SidebarStrings.VT7001SupMaxCurrent, "A");
                config.ListviewController.AddItem(mTbxMaxCurrent, grp1);
            }

            // HandleSpecificActions reads this link's SelectedContextAction: 0 opens a file
            // dialog, and any other value clears the loaded waveform.
            mLlFile = new MGUIListViewItemLinkLabel(SidebarStrings.VT2004WFVoltage, SidebarStrings.None, true);
            config.ListviewController.AddItem(mLlFile, grp2);

            mLlStartStim = new MGUIListViewItemLinkLabel(SidebarStrings.StartStim, SidebarStrings.Start);
            config.ListviewController.AddItem(mLlStartStim, grp2);

            mLlStopStim = new MGUIListViewItemLinkLabel(SidebarStrings.StopStim, SidebarStrings.Stop);
            config.ListviewController.AddItem(mLlStopStim, grp2);

            if (HasProperty("StimulationRunning"))
            {
                mChxStimActive = new MGUIListViewItemCheckBox(SidebarStrings.StimActive);
                config.ListviewController.AddItem(mChxStimActive, grp2);
                // Read-only because it mirrors the StimulationRunning system variable rather than
                // taking input.
                mChxStimActive.ReadOnly = true;
            }

            // The leading spaces indent these three boxes, which are shown as sub-values of a
            // single array item rather than added to the group directly.
            mTbxTimeInc = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004TimeInc, "s");
            mTbxPause = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004Pause, "s");
            mTbxWfRepeats = new MGUIListViewItemTextBox("  " + SidebarStrings.VT200Repeats, "", true);

            var subVals = new List<MGUIListViewItem>
            {
                mTbxTimeInc,
                mTbxPause,
                mTbxWfRepeats
            };
            var tag1 = new MGUIListViewItemArray(SidebarStrings.VT2004WFParams, subVals);
            config.ListviewController.AddItem(tag1, grp2);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Compares the changed item against each field by reference and runs the matching action;
        /// fields that were never created stay null and so match no real item.
        /// </summary>
        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {
            if (lvi == mLlStartStim && mLlStartStim != null)
            {
                VTSInterface.StartStimulation("VTS::" + Name);
            }

            if (lvi == mLlStopStim && mLlStopStim != null)
            {
                VTSInterface.StopStimulation("VTS::" + Name);
            }

            if (lvi == mCbxRefVoltageMode)
            {
                VTSInterface.SetRefVoltageMode("VTS::" + Name, ((MGUIComboBox) mCbxRefVoltageMode.Control).Value);
            }

            if (lvi == mCbxMaxCurrentMode)
            {
                VTSInterface.SetMaxCurrentMode("VTS::" + Name, ((MGUIComboBox) mCbxMaxCurrentMode.Control).Value);
            }

            if (lvi == mTbxRefVoltageFactor)
            {
                VTSInterface.SetRefVoltageFactor("VTS::" + Name, ((MGUITextBox) mTbxRefVoltageFactor.Control).Value);
            }

            if (lvi == mTbxMaxCurrentFactor)
            {
                VTSInterface.SetMaxCurrentFactor("VTS::" + Name, ((MGUITextBox) mTbxMaxCurrentFactor.Control).Value);
            }

            // Ranges of -40 to 40 V for RefVoltage and 0 to 100 A for MaxCurrent are passed to
            // TryToSetSysvarValue.
            if (lvi == mTbxRefVoltage)
            {
                TryToSetSysvarValue(lvi, "RefVoltage", -40, 40);
            }

            if (lvi == mTbxMaxCurrent)
            {
                TryToSetSysvarValue(lvi, "MaxCurrent", 0, 100);
            }

            if (lvi == mTbxWfRepeats)
            {
                // The && short-circuits, so SetPWMRepeats is called only for a value from 0 to
                // 65535, with the value cast to int first. The error message is set only when that
                // call returns something other than NoError.
                if (CheckIfValueIsInRange(lvi, 0, 65535) &&
                    VTSInterface.SetPWMRepeats("VTS::" + Name, (int) ((MGUITextBox) mTbxWfRepeats.Control).Value) != ErrorCode.NoError)
                {
                    LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);
                }
            }

            if (lvi == mTbxPause)
            {
                // Pause range is 0 to 4294 s, with the same check-then-call pattern.
                if (CheckIfValueIsInRange(lvi, 0, 4294) &&
                    VTSInterface.SetWFPause("VTS::" + Name, ((MGUITextBox) mTbxPause.Control).Value) != ErrorCode.NoError)
                {
                    LvController.SetError(lvi.Control, ErrorMessages.SetWFPause);
                }
            }

            if (lvi == mTbxTimeInc)
            {
                // Time increment must lie between 1E-5 s (10 µs) and 0.065 s (65 ms).
                if (CheckIfValueIsInRange(lvi, 1E-5, 0.065) &&
                    VTSInterface.SetWFTimeIncrement("VTS::" + Name, ((MGUITextBox) mTbxTimeInc.Control).Value) != ErrorCode.NoError)
                {
                    LvController.SetError(lvi.Control, ErrorMessages.SetWFTimeIncrement);
                }
            }

            if (lvi == mLlFile)
            {
                if (mLlFile.SelectedContextAction == 0)
                {
                    using (var tmp = new OpenFileDialog())
                    {
                        tmp.Filter = SidebarStrings.FilterAllFiles;
                        if (tmp.ShowDialog() == DialogResult.OK)
                        {
                            // The request is recorded before the load call so that a later
                            // ProcessAsyncRequestResponse can finish it.
                            mCurLoadRequest = new FileLoadRequest(LvController, lvi.Control, ErrorMessages.Waveform,
                                tmp.FileName);
                            // A nonzero return means the load was rejected at once: the error is
                            // shown and no request stays pending.
                            if (0 != VTSInterface.LoadWFVoltage("VTS::" + Name, tmp.FileName))
                            {
                                mCurLoadRequest.Fail();
                                mCurLoadRequest = null;
                            }
                        }
                    }
                }
                else
                {
                    // Clearing sets LoadedWFVoltage to an empty string and flags the state as
                    // modified; the label is reset to None even when no supply state is found.
                    var chState = ChannelService.GetChannelState(Name) as IVT7001SupplyState;
                    if (chState != null)
                    {
                        chState.LoadedWFVoltage = "";
                        ChannelService.SetChannelStateModified(chState.Name, true);
                    }
                    mLlFile.Control.Text = SidebarStrings.None;
                }
            }
        }

        /// <summary>
        /// Finishes the pending waveform load: response 0 shows the file name on the link, any
        /// other value flags the stored error, and the request is then dropped.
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
        /// Requests fresh state for this channel and for the parent module whose name came from the
        /// config.
        /// </summary>
        public override void RequestChannelUpdate()
        {
            ChannelService.RequestChannelStateUpdate(Name);
            ChannelService.RequestChannelStateUpdate(mParentModuleName);
        }

        /// <summary>
        /// Only the waveform label is restored to None; other controls keep their values.
        /// </summary>
        public override void Reset()
        {
            mLlFile.Control.Text = SidebarStrings.None;
        }

        protected override void UpdateSpecificChannelState(IChannelState chState)
        {
            if (!(chState is IVT7001SupplyState))
            {
                return;
            }

            var tmp = chState as IVT7001SupplyState;

            // Live readings and the RefVoltage and MaxCurrent values come from system variables
            // named VTS::<channel>::<variable>. Modes, factors and waveform timing come from the
            // state object.
            SetControlValue(mLblActVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::ActVoltage"));
            SetControlValue(mChxStimActive, SVProvider.GetSVValueBool("VTS::" + Name + "::StimulationRunning"));

            SetControlValue(mCbxRefVoltageMode, tmp.RefVoltageMode);
            SetControlValue(mTbxRefVoltageFactor, tmp.RefVoltageFactor);
            SetControlValue(mTbxRefVoltage, SVProvider.GetSVValueDouble("VTS::" + Name + "::RefVoltage"));

            SetControlValue(mCbxMaxCurrentMode, tmp.MaxCurrentMode);
            SetControlValue(mTbxMaxCurrentFactor, tmp.MaxCurrentFactor);
            SetControlValue(mTbxMaxCurrent, SVProvider.GetSVValueDouble("VTS::" + Name + "::MaxCurrent"));

            SetControlValue(mTbxTimeInc, tmp.WFTimeIncrement);
            SetControlValue(mTbxPause, tmp.WFPause);
            SetControlValue(mTbxWfRepeats, tmp.Repeats);

            // An empty or null LoadedWFVoltage leaves the label untouched, so it keeps showing
            // None after Reset or a clear; otherwise only the file name is shown.
            if (!string.IsNullOrEmpty(tmp.LoadedWFVoltage))
            {
                mLlFile.Control.Text = Path.GetFileName(tmp.LoadedWFVoltage);
            }
        }

        #endregion Methods
    }
}
