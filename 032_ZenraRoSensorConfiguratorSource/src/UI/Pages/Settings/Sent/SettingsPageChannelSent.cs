/*
 * Edits one SENT channel config: which hardware channel it uses, the stimulus file path and the
 * file replay mode. The path and the replay mode go through a binding manager whose setters and
 * getters read and write the config directly. The channel combo is filled from the hardware config
 * and mapped by display name to a channel id. RefreshGuiSettings pushes config values into the
 * controls and reselects the stored channel. Picking a channel writes its id back and asks the
 * page service to refresh the navigation tree.
 */
namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Sent
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using JaldaNex.Sensor.Interfaces;
    using ZenraRo.SensorConfigurator.Resources.Images;
    using ZenraRo.SensorConfigurator.Resources.Strings;
    using ZenraRo.SensorConfigurator.Source.Common;
    using ZenraRo.SensorConfigurator.Source.Configuration.Common;
    using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
    using ZenraRo.SensorConfigurator.Source.UI.Common;
    using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
    using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;

    internal class SettingsPageChannelSent : SettingsPageBase
    {
        #region Fields
        /// <summary>
        /// Holds the two bindings. RefreshGuiSettings goes through it to copy config values into
        /// the bound controls.
        /// </summary>
        private readonly DataBindingManager mBindings;

        private readonly SentChannelConfig mCfg;

        /// <summary>
        /// Hardware config reached through the channel config's parent chain. It supplies the
        /// channel list and the lookups by id and by display name.
        /// </summary>
        private readonly HardwareConfig mHwCfg;

        private IContainer components;

        private global::Vector.Common.Forms.TitledGroup mTitledGroup;

        private global::ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox mCbxChannels;

        private System.Windows.Forms.Label label12;

        private global::Vector.Common.Forms.TitledGroup mTitledGroupSimulationSettings;

        private global::Vector.Common.Forms.PathEdit mPathStimFile;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Label label18;

        private global::ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox mCbxFileReplayMode;
        #endregion Fields

        #region Constructors and Destructors

        public SettingsPageChannelSent(SentChannelConfig cfg)
        {
            this.InitializeComponent();
            this.mBindings = new DataBindingManager();

            // Needs cfg and both of its parent links to be non-null. A null anywhere in the chain
            // throws here.
            this.mHwCfg = cfg.Parent.Parent.Hardware;
            this.mCfg = cfg;
            this.HelpPage = HelpPages.SentChannel;

            this.mCbxFileReplayMode.Items.Add(LocalizedStrings.ReplayModeStop);
            this.mCbxFileReplayMode.Items.Add(LocalizedStrings.ReplayModeRepeat);

            this.InitHwChannels();

            // Each binding pairs a control with a setter and a getter over mCfg, so the control
            // works on the config itself rather than on a separate copy.
            this.mBindings.AddDataBinding(new DataBinding<string>(this.mPathStimFile, value => { this.mCfg.DataSourceFileName = value; }, () => { return this.mCfg.DataSourceFileName; }));

            this.mBindings.AddDataBinding(new DataBinding<FileReplayModes>(this.mCbxFileReplayMode, value => { this.mCfg.FileReplayMode = value; }, () => { return this.mCfg.FileReplayMode; }));

            ToolTipManager.CreateToolTip(this.mCbxChannels, Tooltips.SettingsPageChannelSent_mCbxChannels, Tooltips.SettingsPageChannelSent_mCbxChannels_title, null);
            ToolTipManager.CreateToolTip(this.mPathStimFile, Tooltips.SettingsPageChannelSent_mPathStimFile, Tooltips.SettingsPageChannelSent_mPathStimFile_title, null);

            // Fills all controls from the config once construction is done. InitHwChannels runs
            // again inside this call.
            this.RefreshGuiSettings();
        }

        private void InitHwChannels()
        {
            // Clearing first means repeated calls rebuild the list instead of appending
            // duplicates. The combo holds display names, not ids.
            this.mCbxChannels.Items.Clear();

            var hwChannels = this.mHwCfg.GetChannelsByType(SensorTypes.Sent);
            foreach (var hwChannel in hwChannels)
            {
                this.mCbxChannels.Items.Add(hwChannel.FullDisplayName);
            }
        }
        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPageChannelSent));
            this.mTitledGroup = new global::Vector.Common.Forms.TitledGroup();
            this.mCbxChannels = new global::ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.mTitledGroupSimulationSettings = new global::Vector.Common.Forms.TitledGroup();
            this.label18 = new System.Windows.Forms.Label();
            this.mCbxFileReplayMode = new global::ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.mPathStimFile = new global::Vector.Common.Forms.PathEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.mTitledGroup.SuspendLayout();
            this.mTitledGroupSimulationSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = global::System.Drawing.SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.mCbxChannels);
            this.mTitledGroup.Controls.Add(this.label12);
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // mCbxChannels
            // 
            resources.ApplyResources(this.mCbxChannels, "mCbxChannels");
            this.mCbxChannels.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxChannels.FormattingEnabled = true;
            this.mCbxChannels.MaximumValue = ((long)(0));
            this.mCbxChannels.MinimumValue = ((long)(0));
            this.mCbxChannels.Name = "mCbxChannels";
            this.mCbxChannels.SelectedIndexChanged += new global::System.EventHandler(this.OnCbxChannelsSelectedIndexChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // mTitledGroupSimulationSettings
            // 
            resources.ApplyResources(this.mTitledGroupSimulationSettings, "mTitledGroupSimulationSettings");
            this.mTitledGroupSimulationSettings.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings.BackColor = global::System.Drawing.SystemColors.Window;
            this.mTitledGroupSimulationSettings.Controls.Add(this.label18);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mCbxFileReplayMode);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mPathStimFile);
            this.mTitledGroupSimulationSettings.Controls.Add(this.label4);
            this.mTitledGroupSimulationSettings.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
            this.mTitledGroupSimulationSettings.Name = "mTitledGroupSimulationSettings";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // mCbxFileReplayMode
            // 
            resources.ApplyResources(this.mCbxFileReplayMode, "mCbxFileReplayMode");
            this.mCbxFileReplayMode.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxFileReplayMode.FormattingEnabled = true;
            this.mCbxFileReplayMode.MaximumValue = ((long)(0));
            this.mCbxFileReplayMode.MinimumValue = ((long)(0));
            this.mCbxFileReplayMode.Name = "mCbxFileReplayMode";
            // 
            // mPathStimFile
            // 
            resources.ApplyResources(this.mPathStimFile, "mPathStimFile");
            this.mPathStimFile.AutoValidate = global::System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.mPathStimFile.Name = "mPathStimFile";
            this.mPathStimFile.Path = "";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // SettingsPageChannelSent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupSimulationSettings);
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageChannelSent";
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            this.mTitledGroupSimulationSettings.ResumeLayout(false);
            this.mTitledGroupSimulationSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        private void OnCbxChannelsSelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo stores only display names, so the selected text is looked up again to find
            // the hardware channel. If no channel matches, the stored id is left unchanged.
            var hwChannel = this.mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
            if (hwChannel != null)
            {
                this.mCfg.HardwareChannelId = hwChannel.ChannelId;
            }

            // The tree is refreshed even when no channel matched. It is skipped only when no page
            // service is attached.
            if (this.SettingsPageService != null)
            {
                this.SettingsPageService.RefreshNavigationTree();
            }
        }

        public override sealed void RefreshGuiSettings()
        {
            // Bound controls are filled first. The channel list is then rebuilt on every call so
            // it matches the current hardware config.
            this.mBindings.RefreshGuiSettings();

            this.InitHwChannels();
            // Example: if HardwareChannelId belongs to the channel shown as the third item, index
            // 2 is selected. If no channel has that id, the first entry is selected instead.
            var usedChannel = this.mHwCfg.GetChannelById(this.mCfg.HardwareChannelId);
            if (usedChannel != null)
            {
                var cbIndex = this.mCbxChannels.Items.IndexOf(usedChannel.FullDisplayName);
                GuiUtils.SafelySetComboBoxIndex(this.mCbxChannels, cbIndex, true);
            }
            else
            {
                GuiUtils.SafelySetComboBoxIndex(this.mCbxChannels, 0, true);
            }
        }
        #endregion
    }
}
