/*
 * Lets the user edit one PSI5 channel configuration: mode, hardware channel, bitrate, cycle time,
 * start delay, trigger levels, sensor currents and the stimulus file with its replay mode. The
 * constructor builds the controls, fills the fixed combo boxes and registers one binding per
 * directly mapped value. It then calls RefreshGuiSettings, which copies the configuration into the
 * controls. Bitrate and hardware channel are not bound; their change handlers write straight into
 * the configuration. The hardware channel list is rebuilt from the hardware configuration on every
 * refresh.
 */
namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5
{
    using System;
    using System.Windows.Forms;

    using Vector.Common.Forms;
    using JaldaNex.Sensor.Interfaces;
    using JaldaNex.TestAPI.Server;
    using ZenraRo.SensorConfigurator.Source.Common;
    using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
    using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
    using ZenraRo.SensorConfigurator.Source.UI.Common;
    using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
    using ZenraRo.SensorConfigurator.Source.UI.UserControls;
    using ZenraRo.SensorConfigurator.Source.Configuration.Common;
    using ZenraRo.SensorConfigurator.Resources.Images;
    using ZenraRo.SensorConfigurator.Resources.Strings;

    /// <summary>
    /// @{
    /// \addtogroup settings_dlg_ctrl_group
    /// @}
    /// </summary>
    internal sealed class SettingsPageChannelPsi5 : SettingsPageBase
    {
        /// <summary>
        /// Preset bitrates offered in the bitrate combo box. Typed text that is not in this list is
        /// still parsed by OnCbxBaudrateTextChanged.
        /// </summary>
        private static readonly uint[] Bitrates = { 83, 125, 189 };

        /// <summary>
        /// Stays null until InitEndpoint is called; the constructor does not set it.
        /// </summary>
        private ITestEndpoint mEndpoint;

        /// <summary>
        /// Holds the bindings between controls and configuration properties; its RefreshGuiSettings
        /// copies configuration values into the controls.
        /// </summary>
        private readonly DataBindingManager mBindings;
        /// <summary>
        /// Configuration being edited; handlers and binding setters write into it immediately.
        /// </summary>
        private readonly Psi5ChannelConfig mCfg;
        /// <summary>
        /// Hardware configuration, taken from two Parent levels above the channel config; it
        /// supplies the channel list and resolves channel ids and display names.
        /// </summary>
        private readonly HardwareConfig mHwCfg;

        /// <summary>
        /// Owns toolTip1, so toolTip1 is released when Dispose disposes this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TitledGroup mTitledGroup;
        private Label label10;
        private Label label1;
        private BetterComboBox mCbxMode;
        private Label label11;
        private BetterComboBox mCbxChannels;
        private Label label12;
        private BetterComboBox mCbxBitrate;
        private NumericUpDown mNumStartDelay;
        private Label label2;
        private TitledGroup mTitledGroupSimulationSettings1;
        private Label label3;
        private Label label5;
        private NumericUpDown mNumCycleTime;
        private Label label6;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox2;
        private NumericUpDown mNumSupVoltageTrigger;
        private Label label8;
        private Label label7;
        private GroupBox groupBox1;
        private NumericUpDown mNumCurrentIdle;
        private Label label9;
        private Label label13;
        private NumericUpDown mNumCurrentSend;
        private Label label14;
        private Label label15;
        private TitledGroup mTitledGroupSimulationSettings2;
        private Label label4;
        private PathEdit mPathStimFile;
        private ToolTip toolTip1;
        private NumericUpDown mNumSyncVoltageTriggerLevel;
        private Label label16;
        private Label label17;
        private BetterComboBox mCbxFileReplayMode;
        private Label label19;

        public void InitEndpoint()
        {
            mEndpoint = TestServer.Instance.CreateControlBoundEndpoint("SensorConfigDialog.Psi5Channel", this);

        }

        /// <summary>
        /// Requires cfg and its two parent levels to be non-null, because the hardware
        /// configuration is read through them before anything else.
        /// </summary>
        public SettingsPageChannelPsi5(Psi5ChannelConfig cfg)
        {
            // Must run first, since every later step uses the controls it creates.
            InitializeComponent();
            mBindings = new DataBindingManager();
            mHwCfg = cfg.Parent.Parent.Hardware;
            mCfg = cfg;

            HelpPage = HelpPages.Psi5Channel;

            // Init async/sync combo box
            mCbxMode.Items.Add(LocalizedStrings.ChannelModeAsync);
            // Adds the mode items before the mode binding is created and before the first refresh
            // selects from them.
            mCbxMode.Items.Add(LocalizedStrings.ChannelModeSyncSerial);

            // Init filereplay combo box
            mCbxFileReplayMode.Items.Add(LocalizedStrings.ReplayModeStop);
            mCbxFileReplayMode.Items.Add(LocalizedStrings.ReplayModeRepeat);

            // Init channel's bitrates
            foreach (var baudrate in Bitrates)
            {
                mCbxBitrate.Items.Add(baudrate);
            }

            // Init HW channels combobox
            InitHwChannels();

            // Init bindings
            mBindings.AddDataBinding(new DataBinding<Psi5ChannelModes>(mCbxMode,     v => mCfg.ChannelMode = v,                 () => mCfg.ChannelMode));
            // The setter lambda writes into mCfg and the getter lambda reads from it, so mCfg must
            // be assigned before the bindings are first refreshed.
            mBindings.AddDataBinding(new DataBinding<double>(mNumStartDelay,         v => mCfg.SensorStartDelayMs = v,          () => mCfg.SensorStartDelayMs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumCycleTime,            v => mCfg.CycleTimeUs = v,                 () => mCfg.CycleTimeUs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumCurrentIdle,          v => mCfg.SensorCurrentIdleMa = v,         () => mCfg.SensorCurrentIdleMa));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumCurrentSend,          v => mCfg.SensorCurrentSendMa = v,         () => mCfg.SensorCurrentSendMa));
            mBindings.AddDataBinding(new DataBinding<double>(mNumSupVoltageTrigger,  v => mCfg.SensorSupplyVoltageTriggerLevelV = v, () => mCfg.SensorSupplyVoltageTriggerLevelV));
            mBindings.AddDataBinding(new DataBinding<string>(mPathStimFile,          v => mCfg.DataSourceFileName = v, () => mCfg.DataSourceFileName));
            mBindings.AddDataBinding(new DataBinding<double>(mNumSyncVoltageTriggerLevel,  v => mCfg.SensorSyncVoltageTriggerLevelV = v, () => mCfg.SensorSyncVoltageTriggerLevelV));            
            mBindings.AddDataBinding(new DataBinding<FileReplayModes>(mCbxFileReplayMode,  v => mCfg.FileReplayMode = v, () => mCfg.FileReplayMode));

            // Init tooltips manager
            ToolTipManager.CreateToolTip(
                mCbxChannels,
                Tooltips.SettingsPageChannelPsi5_mCbxChannels,
                Tooltips.SettingsPageChannelPsi5_mCbxChannels_title,
                null);

            ToolTipManager.CreateToolTip(
                mCbxMode,
                Tooltips.SettingsPageChannelPsi5_mCbxMode,
                Tooltips.SettingsPageChannelPsi5_mCbxMode_title,
                null);

            ToolTipManager.CreateToolTip(
                mPathStimFile,
                Tooltips.SettingsPageChannelPsi5_mPathStimFile,
                Tooltips.SettingsPageChannelPsi5_mPathStimFile_title,
                null);

            ToolTipManager.CreateToolTip(
                mCbxBitrate,
                Tooltips.SettingsPageChannelPsi5_mCbxBitrate,
                Tooltips.SettingsPageChannelPsi5_mCbxBitrate_title,
                null);

            ToolTipManager.CreateToolTip(
                mNumCycleTime,
                Tooltips.SettingsPageChannelPsi5_mNumCycleTime,
                Tooltips.SettingsPageChannelPsi5_mNumCycleTime_title,
                Images.TT_CycleTime);

            ToolTipManager.CreateToolTip(
                mNumCurrentIdle,
                Tooltips.SettingsPageChannelPsi5_mNumCurrentIdle,
                Tooltips.SettingsPageChannelPsi5_mNumCurrentIdle_title,
                Images.TT_IdleCurrent);

            ToolTipManager.CreateToolTip(
                mNumCurrentSend,
                Tooltips.SettingsPageChannelPsi5_mNumCurrentSend,
                Tooltips.SettingsPageChannelPsi5_mNumCurrentSend_title,
                Images.TT_SendCurrent);

            ToolTipManager.CreateToolTip(
                mNumStartDelay,
                Tooltips.SettingsPageChannelPsi5_mNumStartDelay,
                Tooltips.SettingsPageChannelPsi5_mNumStartDelay_title,
                Images.TT_SensorStartDelay);

            ToolTipManager.CreateToolTip(
                mNumSupVoltageTrigger,
                Tooltips.SettingsPageChannelPsi5_mNumSupVoltageTrigger,
                Tooltips.SettingsPageChannelPsi5_mNumSupVoltageTrigger_title,
                Images.TT_SupplyVoltageTriggerLevel);

            ToolTipManager.CreateToolTip(
                mNumSyncVoltageTriggerLevel,
                Tooltips.SettingsPageChannelPsi5_mNumSyncVoltageTriggerLevel,
                Tooltips.SettingsPageChannelPsi5_mNumSyncVoltageTriggerLevel_title,
                Images.TT_SyncVoltageTriggerLevel);

            // Copies the configuration into the controls once, after items and bindings exist.
            RefreshGuiSettings();
        }

        /// <summary>
        /// Clears the list before filling it, so repeated calls do not duplicate entries; only
        /// channels of type Psi5 are listed, by display name.
        /// </summary>
        private void InitHwChannels()
        {
            mCbxChannels.Items.Clear();

            var channels = mHwCfg.GetChannelsByType(SensorTypes.Psi5);
            foreach (var channel in channels)
            {
                mCbxChannels.Items.Add(channel.FullDisplayName);
            }
        }

        /// <summary>
        /// Writes the bitrate only when the text parses as a uint. For example, "125" sets 125,
        /// while "12a" or "-5" leave the configuration unchanged. Parsing uses the current culture.
        /// </summary>
        private void OnCbxBaudrateTextChanged(object sender, EventArgs e)
        {
            uint newValue;
            if (uint.TryParse(mCbxBitrate.Text, out newValue))
            {
                mCfg.BitrateKbps = newValue;
            }
        }

        /// <summary>
        /// Maps the selected display name back to a hardware channel. If no match is found, the
        /// stored channel id is kept. The navigation tree is refreshed either way, as long as the
        /// service is set.
        /// </summary>
        private void OnCbxChannelsSelectedIndexChanged(object sender, EventArgs e)
        {
            var channel = mHwCfg.GetChannelByFullDisplayName(mCbxChannels.Items[mCbxChannels.SelectedIndex].ToString());
            if (channel != null)
            {
                mCfg.HardwareChannelId = channel.ChannelId;
            }
            if (SettingsPageService != null)
            {
                SettingsPageService.RefreshNavigationTree();
            }
        }

        /// <summary>
        /// Bound values are refreshed first. The channel list is then rebuilt and the stored
        /// channel selected, and the bitrate text is set last.
        /// </summary>
        public override void RefreshGuiSettings()
        {
            mBindings.RefreshGuiSettings();

            InitHwChannels();
            var channel = mHwCfg.GetChannelById(mCfg.HardwareChannelId);
            // A stored id that is unknown to the hardware configuration falls back to the first
            // list entry.
            if (channel != null)
            {
                var idx = mCbxChannels.Items.IndexOf(channel.FullDisplayName);
                GuiUtils.SafelySetComboBoxIndex(mCbxChannels, idx, true);
            }
            else
            {
                GuiUtils.SafelySetComboBoxIndex(mCbxChannels, 0, true);
            }

            // Writes the bitrate in invariant-culture digits, for example 189 becomes "189".
            // Setting Text also raises OnCbxBaudrateTextChanged, which parses the value and writes
            // it back.
            mCbxBitrate.Text = mCfg.BitrateKbps.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Disposes the components container only when disposing is true, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with limits set on the controls. Cycle time runs from 50 to 8000 in
        /// steps of 10. The bitrate combo box has a minimum of 65 and a maximum of 300. Start delay
        /// runs up to 6500 with one decimal place. Both voltage trigger levels go up to 25 in steps
        /// of 0.1, since decimal flags 65536 mean scale 1. Idle current goes up to 150 and send
        /// current up to 50.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageChannelPsi5));
            this.mTitledGroup = new TitledGroup();
            this.label5 = new Label();
            this.mNumCycleTime = new NumericUpDown();
            this.label6 = new Label();
            this.mCbxBitrate = new BetterComboBox();
            this.mCbxChannels = new BetterComboBox();
            this.label12 = new Label();
            this.mCbxMode = new BetterComboBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label1 = new Label();
            this.mNumStartDelay = new NumericUpDown();
            this.label2 = new Label();
            this.mTitledGroupSimulationSettings1 = new TitledGroup();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox2 = new GroupBox();
            this.mNumSyncVoltageTriggerLevel = new NumericUpDown();
            this.label16 = new Label();
            this.label17 = new Label();
            this.mNumSupVoltageTrigger = new NumericUpDown();
            this.label8 = new Label();
            this.label3 = new Label();
            this.label7 = new Label();
            this.groupBox1 = new GroupBox();
            this.mNumCurrentIdle = new NumericUpDown();
            this.label9 = new Label();
            this.label13 = new Label();
            this.mNumCurrentSend = new NumericUpDown();
            this.label14 = new Label();
            this.label15 = new Label();
            this.mTitledGroupSimulationSettings2 = new TitledGroup();
            this.label19 = new Label();
            this.mCbxFileReplayMode = new BetterComboBox();
            this.mPathStimFile = new PathEdit();
            this.label4 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.mTitledGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumCycleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumStartDelay)).BeginInit();
            this.mTitledGroupSimulationSettings1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumSyncVoltageTriggerLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumSupVoltageTrigger)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumCurrentIdle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumCurrentSend)).BeginInit();
            this.mTitledGroupSimulationSettings2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.label5);
            this.mTitledGroup.Controls.Add(this.mNumCycleTime);
            this.mTitledGroup.Controls.Add(this.label6);
            this.mTitledGroup.Controls.Add(this.mCbxBitrate);
            this.mTitledGroup.Controls.Add(this.mCbxChannels);
            this.mTitledGroup.Controls.Add(this.label12);
            this.mTitledGroup.Controls.Add(this.mCbxMode);
            this.mTitledGroup.Controls.Add(this.label11);
            this.mTitledGroup.Controls.Add(this.label10);
            this.mTitledGroup.Controls.Add(this.label1);
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            this.toolTip1.SetToolTip(this.mTitledGroup, resources.GetString("mTitledGroup.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // mNumCycleTime
            // 
            resources.ApplyResources(this.mNumCycleTime, "mNumCycleTime");
            this.mNumCycleTime.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.mNumCycleTime.Maximum = new decimal(new int[] { 8000, 0, 0, 0 });
            this.mNumCycleTime.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.mNumCycleTime.Name = "mNumCycleTime";
            this.toolTip1.SetToolTip(this.mNumCycleTime, resources.GetString("mNumCycleTime.ToolTip"));
            this.mNumCycleTime.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // mCbxBitrate
            // 
            resources.ApplyResources(this.mCbxBitrate, "mCbxBitrate");
            this.mCbxBitrate.FormattingEnabled = true;
            this.mCbxBitrate.MaximumValue = 300L;
            this.mCbxBitrate.MinimumValue = 65L;
            this.mCbxBitrate.Name = "mCbxBitrate";
            this.toolTip1.SetToolTip(this.mCbxBitrate, resources.GetString("mCbxBitrate.ToolTip"));
            this.mCbxBitrate.TextChanged += new System.EventHandler(this.OnCbxBaudrateTextChanged);
            // 
            // mCbxChannels
            // 
            resources.ApplyResources(this.mCbxChannels, "mCbxChannels");
            this.mCbxChannels.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxChannels.FormattingEnabled = true;
            this.mCbxChannels.MaximumValue = 0L;
            this.mCbxChannels.MinimumValue = 0L;
            this.mCbxChannels.Name = "mCbxChannels";
            this.toolTip1.SetToolTip(this.mCbxChannels, resources.GetString("mCbxChannels.ToolTip"));
            this.mCbxChannels.SelectedIndexChanged += new System.EventHandler(this.OnCbxChannelsSelectedIndexChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // mCbxMode
            // 
            resources.ApplyResources(this.mCbxMode, "mCbxMode");
            this.mCbxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxMode.FormattingEnabled = true;
            this.mCbxMode.MaximumValue = 0L;
            this.mCbxMode.MinimumValue = 0L;
            this.mCbxMode.Name = "mCbxMode";
            this.toolTip1.SetToolTip(this.mCbxMode, resources.GetString("mCbxMode.ToolTip"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // mNumStartDelay
            // 
            resources.ApplyResources(this.mNumStartDelay, "mNumStartDelay");
            this.mNumStartDelay.DecimalPlaces = 1;
            this.mNumStartDelay.Maximum = new decimal(new int[] { 6500, 0, 0, 0 });
            this.mNumStartDelay.Name = "mNumStartDelay";
            this.toolTip1.SetToolTip(this.mNumStartDelay, resources.GetString("mNumStartDelay.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // mTitledGroupSimulationSettings1
            // 
            resources.ApplyResources(this.mTitledGroupSimulationSettings1, "mTitledGroupSimulationSettings1");
            this.mTitledGroupSimulationSettings1.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings1.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupSimulationSettings1.Controls.Add(this.tableLayoutPanel1);
            this.mTitledGroupSimulationSettings1.Image = Images.modeOffline;
            this.mTitledGroupSimulationSettings1.Name = "mTitledGroupSimulationSettings1";
            this.toolTip1.SetToolTip(this.mTitledGroupSimulationSettings1, resources.GetString("mTitledGroupSimulationSettings1.ToolTip"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip1.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.mNumSyncVoltageTriggerLevel);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.mNumSupVoltageTrigger);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.mNumStartDelay);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // mNumSyncVoltageTriggerLevel
            // 
            resources.ApplyResources(this.mNumSyncVoltageTriggerLevel, "mNumSyncVoltageTriggerLevel");
            this.mNumSyncVoltageTriggerLevel.DecimalPlaces = 1;
            this.mNumSyncVoltageTriggerLevel.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mNumSyncVoltageTriggerLevel.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            this.mNumSyncVoltageTriggerLevel.Name = "mNumSyncVoltageTriggerLevel";
            this.toolTip1.SetToolTip(this.mNumSyncVoltageTriggerLevel, resources.GetString("mNumSyncVoltageTriggerLevel.ToolTip"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.toolTip1.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // mNumSupVoltageTrigger
            // 
            resources.ApplyResources(this.mNumSupVoltageTrigger, "mNumSupVoltageTrigger");
            this.mNumSupVoltageTrigger.DecimalPlaces = 1;
            this.mNumSupVoltageTrigger.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mNumSupVoltageTrigger.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            this.mNumSupVoltageTrigger.Name = "mNumSupVoltageTrigger";
            this.toolTip1.SetToolTip(this.mNumSupVoltageTrigger, resources.GetString("mNumSupVoltageTrigger.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.mNumCurrentIdle);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.mNumCurrentSend);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // mNumCurrentIdle
            // 
            resources.ApplyResources(this.mNumCurrentIdle, "mNumCurrentIdle");
            this.mNumCurrentIdle.Maximum = new decimal(new int[] { 150, 0, 0, 0 });
            this.mNumCurrentIdle.Name = "mNumCurrentIdle";
            this.toolTip1.SetToolTip(this.mNumCurrentIdle, resources.GetString("mNumCurrentIdle.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // mNumCurrentSend
            // 
            resources.ApplyResources(this.mNumCurrentSend, "mNumCurrentSend");
            this.mNumCurrentSend.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.mNumCurrentSend.Name = "mNumCurrentSend";
            this.toolTip1.SetToolTip(this.mNumCurrentSend, resources.GetString("mNumCurrentSend.ToolTip"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.toolTip1.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // mTitledGroupSimulationSettings2
            // 
            resources.ApplyResources(this.mTitledGroupSimulationSettings2, "mTitledGroupSimulationSettings2");
            this.mTitledGroupSimulationSettings2.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings2.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupSimulationSettings2.Controls.Add(this.label19);
            this.mTitledGroupSimulationSettings2.Controls.Add(this.mCbxFileReplayMode);
            this.mTitledGroupSimulationSettings2.Controls.Add(this.mPathStimFile);
            this.mTitledGroupSimulationSettings2.Controls.Add(this.label4);
            this.mTitledGroupSimulationSettings2.Image = Images.modeOffline;
            this.mTitledGroupSimulationSettings2.Name = "mTitledGroupSimulationSettings2";
            this.toolTip1.SetToolTip(this.mTitledGroupSimulationSettings2, resources.GetString("mTitledGroupSimulationSettings2.ToolTip"));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.toolTip1.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            // 
            // mCbxFileReplayMode
            // 
            resources.ApplyResources(this.mCbxFileReplayMode, "mCbxFileReplayMode");
            this.mCbxFileReplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxFileReplayMode.FormattingEnabled = true;
            this.mCbxFileReplayMode.MaximumValue = 0L;
            this.mCbxFileReplayMode.MinimumValue = 0L;
            this.mCbxFileReplayMode.Name = "mCbxFileReplayMode";
            this.toolTip1.SetToolTip(this.mCbxFileReplayMode, resources.GetString("mCbxFileReplayMode.ToolTip"));
            // 
            // mPathStimFile
            // 
            resources.ApplyResources(this.mPathStimFile, "mPathStimFile");
            this.mPathStimFile.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.mPathStimFile.InitialDirectory = "t";
            this.mPathStimFile.Name = "mPathStimFile";
            this.mPathStimFile.Path = "";
            this.toolTip1.SetToolTip(this.mPathStimFile, resources.GetString("mPathStimFile.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // SettingsPageChannelPsi5
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupSimulationSettings2);
            this.Controls.Add(this.mTitledGroupSimulationSettings1);
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageChannelPsi5";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumCycleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumStartDelay)).EndInit();
            this.mTitledGroupSimulationSettings1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumSyncVoltageTriggerLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumSupVoltageTrigger)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumCurrentIdle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumCurrentSend)).EndInit();
            this.mTitledGroupSimulationSettings2.ResumeLayout(false);
            this.mTitledGroupSimulationSettings2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
