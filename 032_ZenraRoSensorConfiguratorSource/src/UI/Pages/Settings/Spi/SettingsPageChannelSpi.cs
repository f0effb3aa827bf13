/*
 * Edits one SPI channel's settings: which hardware channel it maps to, plus its high and low
 * voltages. The constructor fills the channel list with SPI-type hardware channels, binds both
 * voltage spinners to the config, and then calls RefreshGuiSettings to select the configured
 * channel. Choosing a channel writes its id back to the config and refreshes the navigation tree.
 * A VT channel also locks the high-voltage spinner, shows the change link and loads the voltage
 * from the VT-specific config. Every lookup matches the combo item text against a hardware
 * channel's full display name.
 */
using System;
using System.Collections.Generic;
using ZenraRo.SensorConfigurator.Resources;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using Strings = ZenraRo.SensorConfigurator.Resources.Strings;


namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
    internal partial class SettingsPageChannelSpi : Common.SettingsPageBase
    {
        readonly DataBindingManager mBindings;

        readonly SpiChannelConfig   mCfg;
        readonly HardwareConfig     mHwCfg;


        public SettingsPageChannelSpi(SpiChannelConfig cfg)
        {
            InitializeComponent();

            this.mBindings  = new DataBindingManager();
            // Two parent levels up from the channel config must exist, or this throws
            // NullReferenceException.
            this.mHwCfg     = cfg.Parent.Parent.Hardware;
            this.mCfg       = cfg;
            this.HelpPage   = HelpPages.SpiChannel;

            InitHwChannels();

            // The setter lambdas write straight into mCfg and the getters read from it, so the
            // config object holds the voltage values and the spinners only mirror it.
            this.mBindings.AddDataBinding(new DataBinding<double>(this.mNumHighVoltage,   (value) => { this.mCfg.VoltageHighV = value; },   () => { return this.mCfg.VoltageHighV; }));
            this.mBindings.AddDataBinding(new DataBinding<double>(this.mNumLowVoltage,    (value) => { this.mCfg.VoltageLowV  = value; },   () => { return this.mCfg.VoltageLowV; }));

            ToolTipManager.CreateToolTip(this.mCbxChannels,     Strings.Tooltips.SettingsPageChannelPsi5_mCbxChannels,  Strings.Tooltips.SettingsPageChannelPsi5_mCbxChannels_title);
            ToolTipManager.CreateToolTip(this.mNumHighVoltage,  Strings.Tooltips.SettingsPageChannelSpi_mNumHighVoltage, Strings.Tooltips.SettingsPageChannelSpi_mNumHighVoltage_title);
            ToolTipManager.CreateToolTip(this.mNumLowVoltage,   Strings.Tooltips.SettingsPageChannelSpi_mNumLowVoltage,  Strings.Tooltips.SettingsPageChannelSpi_mNumLowVoltage_title);

            // Runs last, after the bindings exist, so both the selected channel and the spinner
            // values come from cfg.
            RefreshGuiSettings();
        }


        /// <summary>
        /// Returns Unknown when the selected text matches no hardware channel. SelectedIndex must
        /// be valid, because an index of -1 makes the Items indexer throw.
        /// </summary>
        private HardwareInterfaceTypes GetHardwareType()
        {
            HardwareInterfaceTypes type = HardwareInterfaceTypes.Unknown;

            HardwareChannel hwCh = this.mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
            if(hwCh != null)
            {
                type = hwCh.HardwareInterfaceType;
            }
            return type;
        }


        /// <summary>
        /// For VT hardware the high voltage cannot be edited on this page, so the link sends the
        /// user to the VT hardware settings instead.
        /// </summary>
        private void HandleLnkChangeHighVoltageClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            SettingsPageService.ShowHardwareConfigDialog(HardwareInterfaceTypes.VT);
        }


        /// <summary>
        /// Rebuilds the list from scratch on every call, so removed or renamed hardware channels do
        /// not linger.
        /// </summary>
        private void InitHwChannels()
        {
            this.mCbxChannels.Items.Clear();
            List<HardwareChannel> spiChannels = this.mHwCfg.GetChannelsByType(JaldaNex.Sensor.Interfaces.SensorTypes.Spi);
            foreach(HardwareChannel channel in spiChannels)
            {
                this.mCbxChannels.Items.Add(channel.FullDisplayName);
            }
        }


        public sealed override void RefreshGuiSettings()
        {
            // Bindings are refreshed before the channel is selected, so a VT voltage written
            // afterwards by UpdateHighVoltageInGui wins over the bound value.
            this.mBindings.RefreshGuiSettings();

            InitHwChannels();
            HardwareChannel hwCh = this.mHwCfg.GetChannelById(this.mCfg.HardwareChannelId);
            if(hwCh != null)
            {
                int idx = this.mCbxChannels.Items.IndexOf(hwCh.FullDisplayName);
                GuiUtils.SafelySetComboBoxIndex(this.mCbxChannels, idx, true);
            }
            else
            {
                // The configured id is not in the hardware config, so the first listed channel is
                // shown instead.
                GuiUtils.SafelySetComboBoxIndex(this.mCbxChannels, 0, true);
            }

            UpdateHighVoltageInGui();
        }


        private void OnCbxChannelsSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // update the internal hardware channel id to store if necessary
            HardwareChannel hwCh = this.mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
            if(hwCh != null)
            {
                // An unmatched name leaves the stored id unchanged rather than clearing it.
                this.mCfg.HardwareChannelId = hwCh.ChannelId;
            }

            // refresh the navigation tree if necessary
            if(this.SettingsPageService != null)
            {
                this.SettingsPageService.RefreshNavigationTree();
            }

            // update the high voltage if using a VT and update the enable/disable state of the associated control defaults
            UpdateDisabledStates();
            UpdateHighVoltageInGui();
        }


        private void UpdateDisabledStates()
        {
            // the high voltage is only editable if the underlying hardware is not a VT
            HardwareInterfaceTypes hwType = GetHardwareType();
            // Any type other than VT, including Unknown, keeps the spinner editable and the link
            // hidden.
            this.mNumHighVoltage.Enabled = (hwType != HardwareInterfaceTypes.VT);
            this.mLnkChangeHighVoltage.Visible = (hwType == HardwareInterfaceTypes.VT);
        }


        private void UpdateHighVoltageInGui()
        {
            // For non-VT hardware the spinner keeps the value bound from mCfg.
            if(GetHardwareType() == HardwareInterfaceTypes.VT)
            {
                // hwCh is not null here, because GetHardwareType could only return VT after
                // finding this same channel. The VT voltage lookup uses DisplayName, not
                // FullDisplayName.
                HardwareChannel hwCh = this.mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
                GuiUtils.SafelySetNumericUpDown(this.mNumHighVoltage, (decimal)Source.Common.VTUtils.GetInternalVoltageByChannelName(this.mHwCfg.VTSpecificConfig, hwCh.DisplayName));
            }
        }
    }
}
