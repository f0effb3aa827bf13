/*
 * A settings page that edits one PSI5 time-slot configuration by binding its numeric fields and
 * drop-down lists to properties of the config object held in mCfg. Every binding reports edits
 * through one SettingChanged event. Its handler keeps the frame start below the slot length,
 * reapplies the init-data defaults when the init mode changes, and rebuilds the cycle drawing
 * shown on the canvas. Two buttons open modal editors for the init data and the status value
 * descriptions, and their results are written back into the same config only when the dialog
 * returns OK.
 */
using System;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.VectorGraphics;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5
{
    // <summary>
    // The page allowing to configure the specified Sensor-PSIconfiguration
    // </summary>
    internal sealed partial class SettingsPageTimeSlotPsi5 : SettingsPageBase
    {
        /// <summary>
        /// Holds every control-to-config binding on this page, so that one refresh call can push
        /// all config values back into the controls.
        /// </summary>
        private readonly DataBindingManager mBindings;
        /// <summary>
        /// The configuration being edited; every binding setter writes into this object directly.
        /// </summary>
        private readonly Psi5TimeSlotConfig mCfg;

        //
        // <summary>
        // Constructor
        // </summary>
        //
        public SettingsPageTimeSlotPsi5(Psi5TimeSlotConfig cfg)
        {
            // Must run first, because every control used below is created inside
            // InitializeComponent.
            InitializeComponent();

            mBindings = new DataBindingManager();
            // Must be assigned before RecreateCycleDrawing, which reads mCfg and
            // mCfg.Parent.Parent.
            mCfg = cfg;

            RecreateCycleDrawing();
            HelpPage = HelpPages.Psi5TimeSlot;

            // The drop-down entries are added here, before the bindings and the final
            // RefreshGuiSettings, so the lists already have items when the config values are
            // pushed into them.
            mCbxErrorDetection.Items.Add(Resources.Strings.LocalizedStrings.Parity);
            mCbxErrorDetection.Items.Add(Resources.Strings.LocalizedStrings.Crc);

            mCbxInitMode.Items.Add(Resources.Strings.LocalizedStrings.InitModeNone);
            mCbxInitMode.Items.Add(Resources.Strings.LocalizedStrings.InitModeGenericDataRange);
            mCbxInitMode.Items.Add(Resources.Strings.LocalizedStrings.InitMode2xPowertrain);
            mCbxInitMode.Items.Add(Resources.Strings.LocalizedStrings.InitMode2xChassis);
            mCbxInitMode.Items.Add(Resources.Strings.LocalizedStrings.InitMode2xAirbag);

            mCbxFillBits.Items.Add(Resources.Strings.LocalizedStrings.FillBits0);
            mCbxFillBits.Items.Add(Resources.Strings.LocalizedStrings.FillBits1);
            mCbxFillBits.Items.Add(Resources.Strings.LocalizedStrings.FillBitsRepeat);

            //
            // Binding
            //
            mBindings.AddDataBinding(new DataBinding<ulong>(mNumStartTime, value => mCfg.StartTimeUs = value, () => mCfg.StartTimeUs));
            // Each binding pairs a control with a setter lambda that writes into mCfg and a getter
            // lambda that reads from it; the generic type is the config property's type.
            mBindings.AddDataBinding(new DataBinding<ulong>(mNumSlotLength, value => mCfg.SlotLengthUs = value, () => mCfg.SlotLengthUs));

            mBindings.AddDataBinding(new DataBinding<ulong>(mNumFrameStartUs, value => mCfg.FrameStartUs = value, () => mCfg.FrameStartUs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumBitsA, value => mCfg.DataBitsA = value, () => mCfg.DataBitsA));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumBitsB, value => mCfg.DataBitsB = value, () => mCfg.DataBitsB));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumBitsStatus, value => mCfg.DataBitsStatus = value, () => mCfg.DataBitsStatus));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumFrameControlBits, value => mCfg.FrameControlBits = value, () => mCfg.FrameControlBits));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumMessagingBits, value => mCfg.MessagingBits = value, () => mCfg.MessagingBits));
            mBindings.AddDataBinding(new DataBinding<Psi5InitModes>(mCbxInitMode, value => mCfg.InitMode = value, () => mCfg.InitMode));
            mBindings.AddDataBinding(new DataBinding<Psi5ErrorDetectionModes>(mCbxErrorDetection, value => mCfg.ErrorDetection = value, () => mCfg.ErrorDetection));

            mBindings.AddDataBinding(new DataBinding<uint>(mNumReadyCount, value => mCfg.ReadyCount = value, () => mCfg.ReadyCount));
            mBindings.AddDataBinding(new DataBinding<Psi5BitFillModes>(mCbxFillBits, value => mCfg.BitFillMode = value, () => mCfg.BitFillMode));

            // Subscribed only after all bindings are registered, so one handler sees edits from
            // every bound control.
            mBindings.SettingChanged += OnBindingsSettingChanged;

            //
            // Tool-Tip
            //
            ToolTipManager.CreateToolTip(mNumBitsA, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumBitsA, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumBitsA_title);
            ToolTipManager.CreateToolTip(mNumBitsB, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumBitsB, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumBitsB_title);
            ToolTipManager.CreateToolTip(mNumBitsStatus, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumBitsStatus, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumBitsStatus_title);
            ToolTipManager.CreateToolTip(mNumFrameControlBits, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumFrameControlBits, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumFrameControlBits_title);
            ToolTipManager.CreateToolTip(mNumMessagingBits, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumMessagingBits, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumMessagingBits_title);
            ToolTipManager.CreateToolTip(mCbxInitMode, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mCbxInitMode, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mCbxInitMode_title);
            ToolTipManager.CreateToolTip(mCbxErrorDetection, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mCbxErrorDetection, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mCbxErrorDetection_title);
            ToolTipManager.CreateToolTip(mBtnEditInitData, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mBtnEditInitData, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mBtnEditInitData_title);
            ToolTipManager.CreateToolTip(mBtnEditStatusValues, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mBtnEditStatusValues, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mBtnEditStatusValues_title);
            ToolTipManager.CreateToolTip(mNumReadyCount, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumReadyCount, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumReadyCount_title);
            ToolTipManager.CreateToolTip(mCbxFillBits, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mCbxFillBits, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mCbxFillBits_title);
            ToolTipManager.CreateToolTip(mNumFrameStartUs, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumFrameStartUs, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumFrameStartUs_title, Resources.Images.Images.TT_FrameStart);
            ToolTipManager.CreateToolTip(mNumStartTime, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumStartTime, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumStartTime_title, Resources.Images.Images.TT_SlotStartTime);
            ToolTipManager.CreateToolTip(mNumSlotLength, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumSlotLength, Resources.Strings.Tooltips.SettingsPageTimeSlotPsi5_mNumSlotLength_title, Resources.Images.Images.TT_SlotLength);

            // Sets the init-data button state from the loaded init mode; RefreshGuiSettings then
            // fills the controls and redraws.
            UpdateEnabledStates();
            RefreshGuiSettings();
        }

        /// <summary>
        /// Called with the control that changed; at most one of the three branches runs, and the
        /// drawing is rebuilt in every case.
        /// </summary>
        private void OnBindingsSettingChanged(System.Windows.Forms.Control sender)
        {
            if (sender == mNumFrameStartUs && mNumSlotLength.Value <= mNumFrameStartUs.Value)
            {
                // Keeps the frame start strictly inside the slot. For example, a frame start
                // raised to 50 with a slot length of 40 pushes the slot length to 51.
                mNumSlotLength.Value = mNumFrameStartUs.Value + 1;
            }
            else if (sender == mNumSlotLength && mNumFrameStartUs.Value >= mNumSlotLength.Value)
            {
                // The reverse case: a slot length lowered to 30 while the frame start is 30 pulls
                // the frame start down to 29. The slot length control's minimum of 10 keeps this
                // at 9 or more.
                mNumFrameStartUs.Value = mNumSlotLength.Value - 1;
            }
            else if (sender == mCbxInitMode)
            {
                // Resets the init data to the defaults for the config's current init mode, then
                // re-evaluates whether the init-data button should be enabled.
                mCfg.InitData.ApplyDefaultSettings(mCfg.InitMode);
                UpdateEnabledStates();
            }

            // Runs after any adjustment above, so the drawing reflects the corrected values.
            RecreateCycleDrawing();
        }

        //
        // <summary>
        // The user was asked to edit the Psi5InitData settings
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        //
        private void OnBtnEditInitDataClick(object sender, EventArgs e)
        {
            // Tool tips are paused while the modal editor is open and resumed after it closes.
            ToolTipManager.Suspend();
            var dlg = new InitDataEditor(mCfg.InitData, SettingsPageService);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the editor's TempConfig properties are copied onto the existing InitData
                // instance instead of replacing it, so anything holding that instance sees the new
                // values. On cancel nothing is copied.
                Utils.CopyProperties(mCfg.InitData.GetType(), dlg.TempConfig, mCfg.InitData);
            }
            ToolTipManager.Resume();
        }

        //
        // <summary>
        // The user was asked to edit the device's status values
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        //
        private void OnBtnEditStatusValuesClick(object sender, EventArgs e)
        {
            ToolTipManager.Suspend();
            var dlg = new StatusDataEditor(mCfg, SettingsPageService);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Clears the list and refills it in place, so the config keeps the same list
                // instance with the editor's descriptions.
                mCfg.StatusValueDescriptions.Clear();
                mCfg.StatusValueDescriptions.AddRange(dlg.Descriptions);
            }
            ToolTipManager.Resume();
        }

        //
        // <summary>
        // Updates the cycle drawing.
        // </summary>
        //
        private void RecreateCycleDrawing()
        {
            // A new drawing object is built on every call from the config and its grandparent,
            // then the canvas is told its data source changed so it renders again.
            mVectorCanvas.DrawingDataSource = new Psi5CycleDrawing(mCfg.Parent.Parent, mCfg);
            mVectorCanvas.HandleDrawingDataSourceChanged();
        }

        //
        // <summary>
        // Refreshes the displayed values and the cycle drawing.
        // </summary>
        //
        public override void RefreshGuiSettings()
        {
            // Pushes the current config values into all bound controls, then redraws, so changes
            // made to mCfg outside this page become visible.
            mBindings.RefreshGuiSettings();
            RecreateCycleDrawing();
        }

        //
        // <summary>
        // Helper method to update the Enabled-states of some controls
        // </summary>
        //
        private void UpdateEnabledStates()
        {
            // The edit button is enabled for every init mode except Disabled.
            mBtnEditInitData.Enabled = (mCfg.InitMode != Psi5InitModes.Disabled);
        }
    }
}
