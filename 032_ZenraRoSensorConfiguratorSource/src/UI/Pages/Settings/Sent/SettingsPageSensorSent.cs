/*
 * Shows the configuration of one SENT sensor on a settings page and writes each edit straight back
 * into that configuration object. The constructor fills the three combo boxes, registers one data
 * binding per editable control, with a setter and getter on the config, attaches tooltips, and
 * then refreshes the page. The bindings' SettingChanged event goes to OnBindingsSettingChanged.
 * That handler recomputes the label, enabled state and range of the shared pause/frame-length
 * control from the config, and it also updates the replay-related controls when the replay
 * checkbox changes. A button opens a browser dialog over the parent channel's data source file to
 * pick the stimulation sensor, and a link navigates to that parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using Vector.Common.Forms;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Resources.Images;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Sent
{
    /// <summary>
    /// Settings page for a SENT sensor, built on SettingsPageBase, which supplies HelpPage and
    /// SettingsPageService.
    /// </summary>
    internal class SettingsPageSensorSent : SettingsPageBase
    {
        /// <summary>
        /// Pause range in ticks used in constant-pause mode. The designer also uses it as the
        /// control's initial range and value.
        /// </summary>
        private const int MinPauseLength = 12;
        private const int MaxPauseLength = 768;

        /// <summary>
        /// Holds every control-to-config binding. Its RefreshGuiSettings pushes the current config
        /// values into the controls.
        /// </summary>
        private readonly DataBindingManager mBindings;
        /// <summary>
        /// Config object edited in place: each binding setter assigns one of its properties
        /// directly.
        /// </summary>
        private readonly SentSensorConfig mCfg;

        private IContainer components;
        private TitledGroup mTitledGroup;
        private TitledGroup mTitledGroupSimulationSettings;
        private Label label1;
        private OverlayNumericUpDown mNumPauseTicks;
        private NumericUpDown mNumDataNibbles;
        private Label label8;
        private Label label3;
        private NumericUpDown mNumSupplyTriggerLevel;
        private Label label4;
        private BetterComboBox mCbxCrcMode;
        private Label label12;
        private BetterComboBox mCbxSerialMode;
        private Label label17;
        private Label label15;
        private NumericUpDown mNumTickTime;
        private Label label16;
        private BetterComboBox mCbxPauseMode;
        private Label label5;
        private Label mLblPauseFrameLength;
        private Label label10;
        private NumericUpDown mNumLowTicks;
        private Label label11;
        private Button mBtnChooseStimDataSource;
        private ReadOnlyTextBox mTxtStimDataSource;
        private CheckBox mChkReplayFileData;
        private Label label2;
        private Panel mPnlInfo;
        private PictureBox mImgInfo;
        private LinkLabel mLnkParentChannel;
        private Label label13;
        private NumericUpDown mNumStartDelay;
        private Label label14;
        private NumericUpDown mNumMaxStartupTime;
        private Label label6;
        private Label label7;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cfg">Configuration of SENT sensor.</param>
        public SettingsPageSensorSent(SentSensorConfig cfg)
        {
            InitializeComponent();

            mCfg = cfg;
            HelpPage = Source.Common.HelpPages.SentSensor;

            // The entries must exist before RefreshGuiSettings at the end of the constructor
            // pushes the config values into these boxes.
            mCbxSerialMode.Items.Add(LocalizedStrings.SentSerialMessageShort);
            mCbxSerialMode.Items.Add(LocalizedStrings.SentSerialMessageEnhanced);

            mCbxCrcMode.Items.Add(LocalizedStrings.SentCrcModeLegacy);
            mCbxCrcMode.Items.Add(LocalizedStrings.SentCrcModeNew);

            mCbxPauseMode.Items.Add(LocalizedStrings.SentPauseDisabled);
            mCbxPauseMode.Items.Add(LocalizedStrings.SentPauseConstant);
            mCbxPauseMode.Items.Add(LocalizedStrings.SentPauseAdaptive);

            mBindings = new DataBindingManager();
            mBindings.AddDataBinding(new DataBinding<SentCrcModes>(mCbxCrcMode, value => mCfg.CrcMode = value, () => mCfg.CrcMode));
            mBindings.AddDataBinding(new DataBinding<SerialMessagingModes>(mCbxSerialMode, value => mCfg.SerialMessagingMode = value, () => mCfg.SerialMessagingMode));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumTickTime, value => mCfg.ClockTickLengthUs = value, () => mCfg.ClockTickLengthUs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumDataNibbles, value => mCfg.NumDataNibbles = value, () => mCfg.NumDataNibbles));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumPauseTicks, value => mCfg.NumPauseTicks = value, () => mCfg.NumPauseTicks));
            mBindings.AddDataBinding(new DataBinding<double>(mNumSupplyTriggerLevel, value => mCfg.SupplyVoltageTriggerLevelV = value, () => mCfg.SupplyVoltageTriggerLevelV));
            // Besides storing the mode, this setter recomputes the pause control's label and range
            // right away. OnBindingsSettingChanged then repeats that recomputation after the
            // change is reported.
            mBindings.AddDataBinding(new DataBinding<SentPauseModes>(mCbxPauseMode, value => { mCfg.PauseMode = value; OnPauseModeChanged(); }, () => mCfg.PauseMode));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumLowTicks, value => mCfg.NumLowTicks = value, () => mCfg.NumLowTicks));
            mBindings.AddDataBinding(new DataBinding<string>(mTxtStimDataSource, value => mCfg.StimulationDataSourceSensorName = value, () => mCfg.StimulationDataSourceSensorName));
            mBindings.AddDataBinding(new DataBinding<bool>(mChkReplayFileData, value => mCfg.IsFileStimulationActive = value, () => mCfg.IsFileStimulationActive));
            mBindings.AddDataBinding(new DataBinding<double>(mNumStartDelay, value => mCfg.StartDelayMs = value, () => mCfg.StartDelayMs));
            mBindings.AddDataBinding(new DataBinding<uint>(mNumMaxStartupTime, value => mCfg.MaxStartupTimeMs = value, () => mCfg.MaxStartupTimeMs));
            mBindings.SettingChanged += OnBindingsSettingChanged;

            // Set Tooltips
            ToolTipManager.CreateToolTip(mCbxCrcMode, Resources.Strings.Tooltips.SettingsPageSensorSent_mCbxCrcMode, Resources.Strings.Tooltips.SettingsPageSensorSent_mCbxCrcMode_title);
            ToolTipManager.CreateToolTip(mCbxSerialMode, Resources.Strings.Tooltips.SettingsPageSensorSent_mCbxSerialMode, Resources.Strings.Tooltips.SettingsPageSensorSent_mCbxSerialMode_title);
            ToolTipManager.CreateToolTip(mNumTickTime, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumTickTime, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumTickTime_title);
            ToolTipManager.CreateToolTip(mNumDataNibbles, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumDataNibbles, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumDataNibbles_title);
            ToolTipManager.CreateToolTip(mNumPauseTicks, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumPauseTicks, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumPauseTicks_title);
            ToolTipManager.CreateToolTip(mNumSupplyTriggerLevel, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumSupplyTriggerLevel, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumSupplyTriggerLevel_title);
            ToolTipManager.CreateToolTip(mCbxPauseMode, Resources.Strings.Tooltips.SettingsPageSensorSent_mCbxPauseMode, Resources.Strings.Tooltips.SettingsPageSensorSent_mCbxPauseMode_title);
            ToolTipManager.CreateToolTip(mChkReplayFileData, Resources.Strings.Tooltips.SettingsPageSensorSent_mChkReplayFileData, Resources.Strings.Tooltips.SettingsPageSensorSent_mChkReplayFileData_title);
            ToolTipManager.CreateToolTip(mTxtStimDataSource, Resources.Strings.Tooltips.SettingsPageSensorSent_mTxtStimDataSource, Resources.Strings.Tooltips.SettingsPageSensorSent_mTxtStimDataSource_title);
            ToolTipManager.CreateToolTip(mNumStartDelay, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumStartDelay, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumStartDelay_title);
            ToolTipManager.CreateToolTip(mNumMaxStartupTime, Resources.Strings.Tooltips.SettingsPageSensorPsi5_mNumMaxStartupTime, Resources.Strings.Tooltips.SettingsPageSensorPsi5_mNumMaxStartupTime_title);

            // This overload also takes an image, so the low-ticks tooltip shows a picture next to
            // its text.
            ToolTipManager.CreateToolTip(mNumLowTicks, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumLowTicks, Resources.Strings.Tooltips.SettingsPageSensorSent_mNumLowTicks_title, Resources.Images.Images.TT_SENT_LowTicks);

            // Fills every control from the config and applies the initial pause mode. The later
            // call repeats the pause-mode update with the same config values.
            RefreshGuiSettings();
            OnPauseModeChanged();
        }

        /// <summary>
        /// Runs after any bound control changes the config. Only the replay checkbox affects the
        /// enabled states. The pause range is rebuilt on every change because in adaptive mode it
        /// depends on the data nibble count: changing nibbles from 4 to 6 moves the range from
        /// 230–896 to 284–920.
        /// </summary>
        private void OnBindingsSettingChanged(Control control)
        {
            if (control == mChkReplayFileData)
            {
                UpdateEnabledStates();
            }

            OnPauseModeChanged();
        }

        /// <summary>
        /// Called when the click event on the BtnChooseStimDataSourceClick button 
        /// is fired.
        /// </summary>
        private void OnBtnChooseStimDataSourceClick(object sender, EventArgs e)
        {
            // Tooltips are paused while the modal browser is open and resumed once it closes,
            // whatever the dialog result.
            ToolTipManager.Suspend();
            // The browser opens on the parent channel's data source file, limited to SENT sensors,
            // with the currently stored sensor name passed in.
            BinlogBrowser browser = new BinlogBrowser(mCfg.Parent.DataSourceFileName, SensorTypes.Sent, mCfg.StimulationDataSourceSensorName, SettingsPageService);
            if (browser.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result stores the chosen name. The refresh that follows makes the
                // read-only text box show it.
                mCfg.StimulationDataSourceSensorName = browser.StimulationDataSourceSensorName;
                RefreshGuiSettings();
            }
            ToolTipManager.Resume();
        }

        /// <summary>
        /// called when the LinkLabel LnkSourceCanChannel is clicked
        /// </summary>
        private void OnMLnkParentChannelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Switches the settings view to the parent configuration item, where the data source
            // file is set.
            SettingsPageService.NavigateToOtherItem(mCfg.Parent);
        }

        /// <summary>
        /// The adaptive-mode frame length range is a base plus a per-nibble increment for each
        /// bound. For 4 nibbles the minimum is 122 + 4·27 = 230 and the maximum is 848 + 4·12 =
        /// 896. For 1 nibble the range is 149–860.
        /// </summary>
        private const int MINIMUM_FRAME_LENGTH_BASE = 122;
        private const int MAXIMUM_FRAME_LENGTH_BASE = 848;
        private const int MINIMUM_FRAME_LENGTH_NIBBLE_INCREMENT = 27;
        private const int MAXIMUM_FRAME_LENGTH_NIBBLE_INCREMENT = 12;
        /// <summary>
        /// Reconfigures the single numeric control from the config's pause mode. That control holds
        /// either a pause length or a whole frame length, so its label, overlay text, enabled state
        /// and limits all change with the mode.
        /// </summary>
        private void OnPauseModeChanged()
        {
            switch (mCfg.PauseMode)
            {
                case SentPauseModes.PauseDisabled:
                {
                    // When pauses are disabled, the overlay text replaces the number and the
                    // control is greyed out. Minimum and Maximum keep whatever the previous mode
                    // set.
                    mLblPauseFrameLength.Text = LocalizedStrings.SentPauseLengthLabel;
                    mNumPauseTicks.OverlayText = LocalizedStrings.SentPauseLengthNone;
                    mNumPauseTicks.Enabled = false;
                    break;
                }
                case SentPauseModes.ConstantPauseSymbolLength:
                {
                    mLblPauseFrameLength.Text = LocalizedStrings.SentPauseLengthLabel;
                    mNumPauseTicks.OverlayText = string.Empty;
                    mNumPauseTicks.Enabled = true;
                    // Constant mode uses the fixed 12–768 tick range, independent of the nibble
                    // count.
                    mNumPauseTicks.Minimum = MinPauseLength;
                    mNumPauseTicks.Maximum = MaxPauseLength;
                    break;
                }
                case SentPauseModes.AdaptivePauseSymbolLength:
                {
                    // Adaptive mode relabels the control as a frame length, so the same bound
                    // value is read against a nibble-dependent range.
                    mLblPauseFrameLength.Text = LocalizedStrings.SentFrameLengthLabel;
                    mNumPauseTicks.OverlayText = string.Empty;
                    mNumPauseTicks.Enabled = true;
                    // NumDataNibbles is a uint, so both bounds are computed as uint. With the
                    // designer's nibble limit of 6, the largest results are 284 and 920.
                    uint minimumFrameLength = MINIMUM_FRAME_LENGTH_BASE + mCfg.NumDataNibbles * MINIMUM_FRAME_LENGTH_NIBBLE_INCREMENT;
                    uint maximumFrameLength = MAXIMUM_FRAME_LENGTH_BASE + mCfg.NumDataNibbles * MAXIMUM_FRAME_LENGTH_NIBBLE_INCREMENT;
                    mNumPauseTicks.Minimum = minimumFrameLength;
                    mNumPauseTicks.Maximum = maximumFrameLength;
                    break;
                }
                // Any other mode value leaves the label, overlay and range unchanged.
                default:
                {
                    //do nothing
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the displayed settings (called on activation of the page)
        /// </summary>
        public sealed override void RefreshGuiSettings()
        {
            // The order matters. The bindings push the config into the controls first. The pause
            // range is then rebuilt from the config, and the bindings push again, so a value the
            // old range cut is shown as stored. UpdateEnabledStates reads the checkbox's
            // Checked state, so it must run after the checkbox has been refreshed.
            mBindings.RefreshGuiSettings();
            OnPauseModeChanged();
            mBindings.RefreshGuiSettings();
            UpdateEnabledStates();
        }

        /// <summary>
        /// Derives two UI states from the checkbox and the parent's data source file name. The
        /// browse button is enabled only when replay is checked and the name is valid. The info
        /// panel, which holds the link to the parent channel, appears only when replay is checked
        /// but the name is invalid. Both are off when replay is unchecked.
        /// </summary>
        private void UpdateEnabledStates()
        {
            bool replayChecked = mChkReplayFileData.Checked;
            bool parentChannelDataSourceCorrectlyConfigured = Utils.IsValidFileName(mCfg.Parent.DataSourceFileName);
            mBtnChooseStimDataSource.Enabled = replayChecked && parentChannelDataSourceCorrectlyConfigured;
            mPnlInfo.Visible = replayChecked && !parentChannelDataSourceCorrectlyConfigured;
        }

        /// <summary>
        /// Disposes the designer component container, when one exists, before the base class
        /// disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds two titled groups: simulation settings (start delay, replay source, supply
        /// trigger level) and protocol settings. It also sets the designer ranges: tick time 2–120,
        /// data nibbles 1–6, low ticks 5–11, max startup time up to 6500, and supply trigger level
        /// up to 6 in steps of 0.1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPageSensorSent));
            this.mTitledGroupSimulationSettings = new TitledGroup();
            this.label13 = new Label();
            this.mNumStartDelay = new NumericUpDown();
            this.label14 = new Label();
            this.mPnlInfo = new Panel();
            this.mImgInfo = new PictureBox();
            this.mLnkParentChannel = new LinkLabel();
            this.mBtnChooseStimDataSource = new Button();
            this.mTxtStimDataSource = new ReadOnlyTextBox();
            this.label3 = new Label();
            this.mChkReplayFileData = new CheckBox();
            this.label2 = new Label();
            this.mNumSupplyTriggerLevel = new NumericUpDown();
            this.label4 = new Label();
            this.mTitledGroup = new TitledGroup();
            this.mNumMaxStartupTime = new NumericUpDown();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label10 = new Label();
            this.mNumLowTicks = new NumericUpDown();
            this.label11 = new Label();
            this.mLblPauseFrameLength = new Label();
            this.mCbxPauseMode = new BetterComboBox();
            this.label5 = new Label();
            this.label15 = new Label();
            this.mNumTickTime = new NumericUpDown();
            this.label16 = new Label();
            this.mCbxSerialMode = new BetterComboBox();
            this.label8 = new Label();
            this.mNumDataNibbles = new NumericUpDown();
            this.mNumPauseTicks = new OverlayNumericUpDown();
            this.label17 = new Label();
            this.label1 = new Label();
            this.mCbxCrcMode = new BetterComboBox();
            this.label12 = new Label();
            this.mTitledGroupSimulationSettings.SuspendLayout();
            ((ISupportInitialize)(this.mNumStartDelay)).BeginInit();
            this.mPnlInfo.SuspendLayout();
            ((ISupportInitialize)(this.mImgInfo)).BeginInit();
            ((ISupportInitialize)(this.mNumSupplyTriggerLevel)).BeginInit();
            this.mTitledGroup.SuspendLayout();
            ((ISupportInitialize)(this.mNumMaxStartupTime)).BeginInit();
            ((ISupportInitialize)(this.mNumLowTicks)).BeginInit();
            ((ISupportInitialize)(this.mNumTickTime)).BeginInit();
            ((ISupportInitialize)(this.mNumDataNibbles)).BeginInit();
            ((ISupportInitialize)(this.mNumPauseTicks)).BeginInit();
            this.SuspendLayout();
            // 
            // mTitledGroupSimulationSettings
            // 
            this.mTitledGroupSimulationSettings.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings.BackColor = SystemColors.Window;
            this.mTitledGroupSimulationSettings.Controls.Add(this.label13);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mNumStartDelay);
            this.mTitledGroupSimulationSettings.Controls.Add(this.label14);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mPnlInfo);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mBtnChooseStimDataSource);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mTxtStimDataSource);
            this.mTitledGroupSimulationSettings.Controls.Add(this.label3);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mChkReplayFileData);
            this.mTitledGroupSimulationSettings.Controls.Add(this.label2);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mNumSupplyTriggerLevel);
            this.mTitledGroupSimulationSettings.Controls.Add(this.label4);
            resources.ApplyResources(this.mTitledGroupSimulationSettings, "mTitledGroupSimulationSettings");
            this.mTitledGroupSimulationSettings.Image = Resources.Images.Images.modeOffline;
            this.mTitledGroupSimulationSettings.Name = "mTitledGroupSimulationSettings";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // mNumStartDelay
            // 
            this.mNumStartDelay.DecimalPlaces = 1;
            this.mNumStartDelay.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.mNumStartDelay, "mNumStartDelay");
            this.mNumStartDelay.Maximum = new decimal(new int[] { 6500, 0, 0, 0 });
            this.mNumStartDelay.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mNumStartDelay.Name = "mNumStartDelay";
            this.mNumStartDelay.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // mPnlInfo
            // 
            this.mPnlInfo.Controls.Add(this.mImgInfo);
            this.mPnlInfo.Controls.Add(this.mLnkParentChannel);
            resources.ApplyResources(this.mPnlInfo, "mPnlInfo");
            this.mPnlInfo.Name = "mPnlInfo";
            // 
            // mImgInfo
            // 
            this.mImgInfo.Image = Resources.Images.Images.Information;
            resources.ApplyResources(this.mImgInfo, "mImgInfo");
            this.mImgInfo.Name = "mImgInfo";
            this.mImgInfo.TabStop = false;
            // 
            // mLnkParentChannel
            // 
            resources.ApplyResources(this.mLnkParentChannel, "mLnkParentChannel");
            this.mLnkParentChannel.Name = "mLnkParentChannel";
            this.mLnkParentChannel.TabStop = true;
            this.mLnkParentChannel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnMLnkParentChannelLinkClicked);
            // 
            // mBtnChooseStimDataSource
            // 
            resources.ApplyResources(this.mBtnChooseStimDataSource, "mBtnChooseStimDataSource");
            this.mBtnChooseStimDataSource.Name = "mBtnChooseStimDataSource";
            this.mBtnChooseStimDataSource.UseVisualStyleBackColor = true;
            this.mBtnChooseStimDataSource.Click += new EventHandler(this.OnBtnChooseStimDataSourceClick);
            // 
            // mTxtStimDataSource
            // 
            this.mTxtStimDataSource.BackColor = SystemColors.Control;
            this.mTxtStimDataSource.ForeColor = SystemColors.GrayText;
            resources.ApplyResources(this.mTxtStimDataSource, "mTxtStimDataSource");
            this.mTxtStimDataSource.Name = "mTxtStimDataSource";
            this.mTxtStimDataSource.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mChkReplayFileData
            // 
            resources.ApplyResources(this.mChkReplayFileData, "mChkReplayFileData");
            this.mChkReplayFileData.Name = "mChkReplayFileData";
            this.mChkReplayFileData.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mNumSupplyTriggerLevel
            // 
            this.mNumSupplyTriggerLevel.DecimalPlaces = 1;
            this.mNumSupplyTriggerLevel.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.mNumSupplyTriggerLevel, "mNumSupplyTriggerLevel");
            this.mNumSupplyTriggerLevel.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.mNumSupplyTriggerLevel.Name = "mNumSupplyTriggerLevel";
            this.mNumSupplyTriggerLevel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.mNumMaxStartupTime);
            this.mTitledGroup.Controls.Add(this.label6);
            this.mTitledGroup.Controls.Add(this.label7);
            this.mTitledGroup.Controls.Add(this.label10);
            this.mTitledGroup.Controls.Add(this.mNumLowTicks);
            this.mTitledGroup.Controls.Add(this.label11);
            this.mTitledGroup.Controls.Add(this.mLblPauseFrameLength);
            this.mTitledGroup.Controls.Add(this.mCbxPauseMode);
            this.mTitledGroup.Controls.Add(this.label5);
            this.mTitledGroup.Controls.Add(this.label15);
            this.mTitledGroup.Controls.Add(this.mNumTickTime);
            this.mTitledGroup.Controls.Add(this.label16);
            this.mTitledGroup.Controls.Add(this.mCbxSerialMode);
            this.mTitledGroup.Controls.Add(this.label8);
            this.mTitledGroup.Controls.Add(this.mNumDataNibbles);
            this.mTitledGroup.Controls.Add(this.mNumPauseTicks);
            this.mTitledGroup.Controls.Add(this.label17);
            this.mTitledGroup.Controls.Add(this.label1);
            this.mTitledGroup.Controls.Add(this.mCbxCrcMode);
            this.mTitledGroup.Controls.Add(this.label12);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // mNumMaxStartupTime
            // 
            resources.ApplyResources(this.mNumMaxStartupTime, "mNumMaxStartupTime");
            this.mNumMaxStartupTime.Maximum = new decimal(new int[] { 6500, 0, 0, 0 });
            this.mNumMaxStartupTime.Name = "mNumMaxStartupTime";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // mNumLowTicks
            // 
            resources.ApplyResources(this.mNumLowTicks, "mNumLowTicks");
            this.mNumLowTicks.Maximum = new decimal(new int[] { 11, 0, 0, 0 });
            this.mNumLowTicks.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.mNumLowTicks.Name = "mNumLowTicks";
            this.mNumLowTicks.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // mLblPauseFrameLength
            // 
            resources.ApplyResources(this.mLblPauseFrameLength, "mLblPauseFrameLength");
            this.mLblPauseFrameLength.Name = "mLblPauseFrameLength";
            // 
            // mCbxPauseMode
            // 
            this.mCbxPauseMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxPauseMode.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxPauseMode, "mCbxPauseMode");
            this.mCbxPauseMode.MaximumValue = 0L;
            this.mCbxPauseMode.MinimumValue = 0L;
            this.mCbxPauseMode.Name = "mCbxPauseMode";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // mNumTickTime
            // 
            resources.ApplyResources(this.mNumTickTime, "mNumTickTime");
            this.mNumTickTime.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            this.mNumTickTime.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.mNumTickTime.Name = "mNumTickTime";
            this.mNumTickTime.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // mCbxSerialMode
            // 
            this.mCbxSerialMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxSerialMode.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxSerialMode, "mCbxSerialMode");
            this.mCbxSerialMode.MaximumValue = 0L;
            this.mCbxSerialMode.MinimumValue = 0L;
            this.mCbxSerialMode.Name = "mCbxSerialMode";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mNumDataNibbles
            // 
            resources.ApplyResources(this.mNumDataNibbles, "mNumDataNibbles");
            this.mNumDataNibbles.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.mNumDataNibbles.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.mNumDataNibbles.Name = "mNumDataNibbles";
            this.mNumDataNibbles.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // mNumPauseTicks
            // 
            resources.ApplyResources(this.mNumPauseTicks, "mNumPauseTicks");
            this.mNumPauseTicks.Maximum = new decimal(new int[] { MaxPauseLength, 0, 0, 0 });
            this.mNumPauseTicks.Minimum = new decimal(new int[] { MinPauseLength, 0, 0, 0 });
            this.mNumPauseTicks.Name = "mNumPauseTicks";
            this.mNumPauseTicks.OverlayText = null;
            this.mNumPauseTicks.Value = new decimal(new int[] { MinPauseLength, 0, 0, 0 });
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mCbxCrcMode
            // 
            this.mCbxCrcMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mCbxCrcMode.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxCrcMode, "mCbxCrcMode");
            this.mCbxCrcMode.MaximumValue = 0L;
            this.mCbxCrcMode.MinimumValue = 0L;
            this.mCbxCrcMode.Name = "mCbxCrcMode";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // SettingsPageSensorSent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.mTitledGroupSimulationSettings);
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageSensorSent";
            this.mTitledGroupSimulationSettings.ResumeLayout(false);
            this.mTitledGroupSimulationSettings.PerformLayout();
            ((ISupportInitialize)(this.mNumStartDelay)).EndInit();
            this.mPnlInfo.ResumeLayout(false);
            this.mPnlInfo.PerformLayout();
            ((ISupportInitialize)(this.mImgInfo)).EndInit();
            ((ISupportInitialize)(this.mNumSupplyTriggerLevel)).EndInit();
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            ((ISupportInitialize)(this.mNumMaxStartupTime)).EndInit();
            ((ISupportInitialize)(this.mNumLowTicks)).EndInit();
            ((ISupportInitialize)(this.mNumTickTime)).EndInit();
            ((ISupportInitialize)(this.mNumDataNibbles)).EndInit();
            ((ISupportInitialize)(this.mNumPauseTicks)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
