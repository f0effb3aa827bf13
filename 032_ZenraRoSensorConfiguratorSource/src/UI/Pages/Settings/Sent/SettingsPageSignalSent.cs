#region Using Directives

using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Resources;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using LS = ZenraRo.SensorConfigurator.Resources.Strings.LocalizedStrings;
using Strings = ZenraRo.SensorConfigurator.Resources.Strings.Tooltips;

#endregion

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Sent
{
    /// <summary>
    /// User interface for configuring the sent signals.
    /// </summary>
    internal sealed partial class SettingsPageSignalSent : SettingsPageBase
    {
        #region Members

        /// <summary>
        /// Manages the data source for this page.
        /// </summary>
        private readonly DataBindingManager mBindings;

        /// <summary>
        /// Stores the source for user interface changes. (updates the contained GUI elements)
        /// </summary>
        private readonly SentSignalConfig mCfg;

        /// <summary>
        /// Prevents nested events while refreshing user interface or data source.
        /// </summary>
        private bool mUpdateLock;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor of the SettingsPageSignalSent.
        /// </summary>
        /// <param name="cfg">The sent signal config instance.</param>
        public SettingsPageSignalSent(SentSignalConfig cfg)
        {
            InitializeComponent();

            mBindings = new DataBindingManager();
            mCfg = cfg;

            HelpPage = HelpPages.SentSignal;

            //add data source settings to combo box
            mCbxDataRegion.Items.Add(LS.DataRegion);
            mCbxDataRegion.Items.Add(LS.StatusRegion);
            mCbxDataRegion.Items.Add(LS.SerialMessage);

            mCbxNibbleOrder.Items.Add(LS.NibbleOrderLsnFirst);
            mCbxNibbleOrder.Items.Add(LS.NibbleOrderMsnFirst);

            mBindings.AddDataBinding(new DataBinding<SentSignalTransmissionTypes>(mCbxDataRegion, delegate(SentSignalTransmissionTypes value) { mCfg.TransmissionType = value; }, delegate { return mCfg.TransmissionType; }));
            mBindings.AddDataBinding(new DataBinding<double>(mNumFactor, delegate(double value) { mCfg.Scaling.Factor = value; }, delegate { return mCfg.Scaling.Factor; }));
            mBindings.AddDataBinding(new DataBinding<double>(mNumOffset, delegate(double value) { mCfg.Scaling.Offset = value; }, delegate { return mCfg.Scaling.Offset; }));
            mBindings.AddDataBinding(new DataBinding<string>(mTxtUnit, delegate(string value) { mCfg.Scaling.Unit = value; }, delegate { return mCfg.Scaling.Unit; }));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumLayoutLength, delegate(uint value) { mCfg.Length = value; }, delegate { return mCfg.Length; }));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumLayoutOffset, delegate(uint value) { mCfg.Offset = value; }, delegate { return mCfg.Offset; }));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumMessageId, delegate(uint value) { mCfg.SerialMessageId = value; }, delegate { return mCfg.SerialMessageId; }));
            mBindings.AddDataBinding(new DataBinding<bool>(mChkSigned, delegate(bool value) { mCfg.IsSigned = value; }, delegate { return mCfg.IsSigned; }));
            mBindings.AddDataBinding(new DataBinding<double>(mNumInitValue, delegate(double value) { mCfg.InitialValue = value; }, delegate { return mCfg.InitialValue; }));
            mBindings.AddDataBinding(new DataBinding<bool>(mCbxNibbleOrder, delegate(bool value) { mCfg.ReverseNibbles = value; }, delegate { return mCfg.ReverseNibbles; }));
            // Every binding change goes through one handler, which also keeps the initial value's
            // range up to date.
            mBindings.SettingChanged += delegate(Control control) { OnBindingsSettingChanged(control); };

            // Create tooltips
            ToolTipManager.CreateToolTip(mCbxDataRegion, Strings.SettingsPageSignalSent_mCbxDataRegion, Strings.SettingsPageSignalSent_mCbxDataRegion_title, null);
            ToolTipManager.CreateToolTip(mNumFactor, Strings.SettingsPageSignalSent_mNumFactor, Strings.SettingsPageSignalSent_mNumFactor_title, null);
            ToolTipManager.CreateToolTip(mNumOffset, Strings.SettingsPageSignalSent_mNumOffset, Strings.SettingsPageSignalSent_mNumOffset_title, null);
            ToolTipManager.CreateToolTip(mTxtUnit, Strings.SettingsPageSignalSent_mTxtUnit, Strings.SettingsPageSignalSent_mTxtUnit_title, null);
            ToolTipManager.CreateToolTip(mNumLayoutLength, Strings.SettingsPageSignalSent_mNumLayoutLength, Strings.SettingsPageSignalSent_mNumLayoutLength_title, null);
            ToolTipManager.CreateToolTip(mNumLayoutOffset, Strings.SettingsPageSignalSent_mNumLayoutOffset, Strings.SettingsPageSignalSent_mNumLayoutOffset_title, null);
            ToolTipManager.CreateToolTip(mNumMessageId, Strings.SettingsPageSignalSent_mNumMessageId, Strings.SettingsPageSignalSent_mNumMessageId_title, null);
            ToolTipManager.CreateToolTip(mChkSigned, Strings.SettingsPageSignalSent_mChkSigned, Strings.SettingsPageSignalSent_mChkSigned_title, null);
            ToolTipManager.CreateToolTip(mNumInitValue, Strings.SettingsPageSignalSent_mNumInitValue, Strings.SettingsPageSignalSent_mNumInitValue_title, null);
            ToolTipManager.CreateToolTip(mCbxNibbleOrder, Strings.SettingsPageSignalSent_mCbxNibbleOrder, Strings.SettingsPageSignalSent_mCbxNibbleOrder_title, null);

            // Fills the controls from the config and applies the limits of the current
            // transmission type.
            RefreshGuiSettings();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the settings depending on the selected data source (bits, nibbles)
        /// </summary>
        private void ApplyDataSourceSetting()
        {
            var isNibble = mCfg.TransmissionType == SentSignalTransmissionTypes.DataNibbleSignal;
            var isStatus = mCfg.TransmissionType == SentSignalTransmissionTypes.StatusNibbleSignal;

            // Both unit labels show nibbles for a data nibble signal and bits for every other
            // type.
            mLblBits1.Text = isNibble ? LS.UnitNibbles : LS.UnitBits;
            mLblBits2.Text = isNibble ? LS.UnitNibbles : LS.UnitBits;

            if (isNibble)
            {
                // The offset maximum is always one below the length maximum: a data nibble signal
                // takes offset 0..5 and length 1..6 nibbles. These limits replace the designer's
                // 32 and 31.
                mNumLayoutOffset.Maximum = 5;
                mNumLayoutLength.Maximum = 6;
            }
            else if (isStatus)
            {
                mNumLayoutOffset.Maximum = 3;
                mNumLayoutLength.Maximum = 4;
            }
            else
            {
                // Serial messages fall into this branch, allowing offset 0..15 and length 1..16
                // bits.
                mNumLayoutOffset.Maximum = 15;
                mNumLayoutLength.Maximum = 16;
            }

            // Nibble order applies only to data nibble signals.
            mCbxNibbleOrder.Enabled = isNibble;
        }

        /// <summary>
        /// Indicates that a binding was changed. (from user interface)
        /// </summary>
        /// <param name="control"><see cref="Control"/>.</param>
        private void OnBindingsSettingChanged(Control control)
        {
            // Ignores changes raised while this page is writing limits or values itself.
            if (mUpdateLock) { return; }
            if (control == mCbxDataRegion)
            {
                // The transmission type decides whether the message ID is used, so the overlay has
                // to follow it.
                UpdateNumericOverlays();
                // Refresh the navigation tree since the "Serial Message ID" node should be added or removed
                if (SettingsPageService != null) { SettingsPageService.RefreshNavigationTree(); }
                // The length and offset limits and the unit labels depend on the transmission
                // type.
                ApplyDataSourceSetting();
            }
            // Length, sign, factor, offset and transmission type all change the range that can be
            // represented, so the range is recomputed after every change.
            RecomputeDefaultValueRange();
        }

        /// <summary>
        /// Sets the limits for the default value depending on the range that can be represented with the current settings.
        /// </summary>
        private void RecomputeDefaultValueRange()
        {
            // Setting Maximum or Minimum can clamp the control's Value, so the lock makes
            // OnBindingsSettingChanged ignore any change event raised while the limits are
            // rewritten.
            mUpdateLock = true;

            var isNibble = mCfg.TransmissionType == SentSignalTransmissionTypes.DataNibbleSignal;
            // A data nibble signal's length is counted in nibbles of 4 bits each, so a length of 3
            // gives 12 bits. The other types count their length in bits.
            var bits = (int)(isNibble ? mCfg.Length * 4 : mCfg.Length);

            double min, max;
            Utils.ComputeMinAndMaxValues(bits, mCfg.IsSigned, mCfg.Scaling.Factor, mCfg.Scaling.Offset, out min, out max);
            mNumInitValue.Maximum = (decimal)max;
            mNumInitValue.Minimum = (decimal)min;

            // The config value is clamped here as well, because any change the control makes to
            // its own value during the lock does not reach the config.
            if (mCfg.InitialValue > max) { mCfg.InitialValue = max; }
            if (mCfg.InitialValue < min) { mCfg.InitialValue = min; }

            mUpdateLock = false;
        }

        /// <summary>
        /// Refresh the user interface.
        /// </summary>
        public override void RefreshGuiSettings()
        {
            // Sets the initial value's range from the config first, then loads the control values
            // from the config before the overlays and the other limits are set from the config.
            RecomputeDefaultValueRange();
            mBindings.RefreshGuiSettings();
            UpdateNumericOverlays();
            ApplyDataSourceSetting();
        }

        /// <summary>
        /// Updates the <see cref="OverlayNumericUpDown.OverlayText"/> property. (marks <see cref="OverlayNumericUpDown"/> that are not used)
        /// </summary>
        private void UpdateNumericOverlays()
        {
            mNumMessageId.Enabled = mCfg.TransmissionType == SentSignalTransmissionTypes.SerialMessage;
            // An enabled field shows no overlay; a disabled one is marked as not used.
            mNumMessageId.OverlayText = (mNumMessageId.Enabled) ? "" : LS.NotUsed;
        }

        #endregion
    }
}
