/*
 * Edits one Psi5SensorConfig on a settings page. Three controls are tied to its maximum startup
 * time, stimulation source name and file-replay flag through a DataBindingManager, and the setters
 * write straight into the config object. The constructor builds the controls, then registers the
 * bindings, tooltips and help page, then calls RefreshGuiSettings. That call refreshes the
 * bindings first and then works out which controls are enabled. Toggling the replay checkbox, or
 * choosing a source in the BinlogBrowser dialog, runs that enable logic again, and the logic also
 * depends on the parent's data source file name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Resources;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using Vector.Common.Forms;
using Strings = ZenraRo.SensorConfigurator.Resources.Strings;
using Images = ZenraRo.SensorConfigurator.Resources.Images;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5
{
    /////////////////////////////////////////////////////////////////////////
    //
    // Description:
    //   Module config Dialog
    //
    /////////////////////////////////////////////////////////////////////////
    internal sealed class SettingsPageSensorPsi5 : SettingsPageBase
    {
        /////////////////////////////////////////////////////////////////////////
        // Members
        /////////////////////////////////////////////////////////////////////////
        private readonly DataBindingManager mBindings;
        /// <summary>
        /// The config is shared with the binding lambdas and the source chooser, so both change
        /// this same object rather than a copy.
        /// </summary>
        private readonly Psi5SensorConfig mCfg;

        private IContainer components;
        private TitledGroup mTitledGroupSimulationSettings;
        private CheckBox mChkReplayFileData;
        private Label label1;
        private Button mBtnChooseStimDataSource;
        /// <summary>
        /// The text box is read-only, so its bound value changes only when a source is picked in
        /// the chooser and the page is refreshed.
        /// </summary>
        private ReadOnlyTextBox mTxtStimDataSource;
        /// <summary>
        /// This panel is visible only while replay is checked and the parent's data source file
        /// name is not a valid file name; its link leads to the parent item.
        /// </summary>
        private Panel mPnlInfo;
        private PictureBox mImgInfo;
        private LinkLabel mLnkParentChannel;
        private TitledGroup mTitledGroup;
        /// <summary>
        /// The designer sets the maximum to 6500 and leaves NumericUpDown's default minimum of 0,
        /// so the bound MaxStartupTimeMs stays within 0 to 6500.
        /// </summary>
        private NumericUpDown mNumMaxStartupTime;
        private Label label13;
        private Label label14;

        /////////////////////////////////////////////////////////////////////////
        // CTor/DTor
        /////////////////////////////////////////////////////////////////////////
        public SettingsPageSensorPsi5(Psi5SensorConfig cfg)
        {
            // The controls must exist before the bindings and tooltips below refer to them,
            // because the fields stay null until InitializeComponent runs.
            InitializeComponent();

            mBindings = new DataBindingManager();

            mCfg = cfg;

            // Simulation settings
            mBindings.AddDataBinding(new DataBinding<uint>(mNumMaxStartupTime, value => mCfg.MaxStartupTimeMs = value, () => mCfg.MaxStartupTimeMs));
            // Because the text box cannot be typed into, this binding mainly pushes the config's
            // sensor name into the display.
            mBindings.AddDataBinding(new DataBinding<string>(mTxtStimDataSource, value => mCfg.StimulationDataSourceSensorName = value, () => mCfg.StimulationDataSourceSensorName));
            mBindings.AddDataBinding(new DataBinding<bool>(mChkReplayFileData, value => mCfg.IsFileStimulationActive = value, () => mCfg.IsFileStimulationActive));

            // Events
            mBindings.SettingChanged += OnBindingsSettingChanged;

            // Tool tips
            ToolTipManager.CreateToolTip(mChkReplayFileData, Strings.Tooltips.SettingsPageSensorPsi5_mChkReplayFileData, Strings.Tooltips.SettingsPageSensorPsi5_mChkReplayFileData_title, null);
            ToolTipManager.CreateToolTip(mTxtStimDataSource, Strings.Tooltips.SettingsPageSensorPsi5_mTxtStimDataSource, Strings.Tooltips.SettingsPageSensorPsi5_mTxtStimDataSource_title, null);
            ToolTipManager.CreateToolTip(mNumMaxStartupTime, Strings.Tooltips.SettingsPageSensorPsi5_mNumMaxStartupTime, Strings.Tooltips.SettingsPageSensorPsi5_mNumMaxStartupTime_title, null);

            // Help
            HelpPage = HelpPages.Psi5Sensor;

            // refresh states
            RefreshGuiSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the replay checkbox affects which controls are enabled, so changes from the other
        /// two bindings are ignored here.
        /// </summary>
        private void OnBindingsSettingChanged(Control control)
        {
            if (control == mChkReplayFileData)
            {
                UpdateEnabledStates();
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // EventHandler
        /////////////////////////////////////////////////////////////////////////
        private void OnBtnChooseStimDataSourceClick(object sender, EventArgs e)
        {
            ToolTipManager.Suspend();

            // The chooser browses the file named by the parent configuration, not a file held by
            // this sensor, so the parent's setting decides what can be picked.
            string binlogFileName = mCfg.Parent.DataSourceFileName;

            var form = new BinlogBrowser(binlogFileName, SensorTypes.Psi5, mCfg.StimulationDataSourceSensorName, SettingsPageService);

            if (form.ShowDialog() == DialogResult.OK)
            {
                // The choice is written to the config directly and then shown by
                // RefreshGuiSettings. If the dialog is cancelled, the config is left as it was.
                mCfg.StimulationDataSourceSensorName = form.StimulationDataSourceSensorName;
                RefreshGuiSettings();
            }

            ToolTipManager.Resume();
        }

        private void OnMLnkParentChannelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SettingsPageService.NavigateToOtherItem(mCfg.Parent);
        }

        /////////////////////////////////////////////////////////////////////////
        // Methods
        /////////////////////////////////////////////////////////////////////////
        public override void RefreshGuiSettings()
        {
            // The bound controls are refreshed first, so the checkbox state read in
            // UpdateEnabledStates matches the config.
            mBindings.RefreshGuiSettings();

            // Recalc enable states
            UpdateEnabledStates();
        }

        private void UpdateEnabledStates()
        {
            bool isReplayFileChecked = mChkReplayFileData.Checked;

            bool hasValidSource = Utils.IsValidFileName(mCfg.Parent.DataSourceFileName);

            // Example: replay checked with a valid parent file gives an enabled button and a
            // hidden panel. Checked with an invalid file gives a disabled button and a visible
            // info panel. Unchecked disables the button and hides the panel whatever the file is.
            mBtnChooseStimDataSource.Enabled = isReplayFileChecked && hasValidSource;
            mPnlInfo.Visible = isReplayFileChecked && !hasValidSource;
        }

        /////////////////////////////////////////////////////////////////////////
        // Designer
        /////////////////////////////////////////////////////////////////////////
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPageSensorPsi5));
            mTitledGroupSimulationSettings = new TitledGroup();
            mPnlInfo = new Panel();
            mImgInfo = new PictureBox();
            mLnkParentChannel = new LinkLabel();
            mBtnChooseStimDataSource = new Button();
            mTxtStimDataSource = new ReadOnlyTextBox();
            mChkReplayFileData = new CheckBox();
            label1 = new Label();
            mTitledGroup = new TitledGroup();
            mNumMaxStartupTime = new NumericUpDown();
            label13 = new Label();
            label14 = new Label();
            mTitledGroupSimulationSettings.SuspendLayout();
            mPnlInfo.SuspendLayout();
            ((ISupportInitialize)mImgInfo).BeginInit();
            mTitledGroup.SuspendLayout();
            ((ISupportInitialize)mNumMaxStartupTime).BeginInit();
            SuspendLayout();
            //
            // mTitledGroupSimulationSettings
            //
            resources.ApplyResources(mTitledGroupSimulationSettings, "mTitledGroupSimulationSettings");
            mTitledGroupSimulationSettings.AutoSizeGroup = true;
            mTitledGroupSimulationSettings.BackColor = SystemColors.Window;
            mTitledGroupSimulationSettings.Controls.Add(mPnlInfo);
            mTitledGroupSimulationSettings.Controls.Add(mBtnChooseStimDataSource);
            mTitledGroupSimulationSettings.Controls.Add(mTxtStimDataSource);
            mTitledGroupSimulationSettings.Controls.Add(mChkReplayFileData);
            mTitledGroupSimulationSettings.Controls.Add(label1);
            mTitledGroupSimulationSettings.Image = Images.Images.modeOffline;
            mTitledGroupSimulationSettings.Name = "mTitledGroupSimulationSettings";
            //
            // mPnlInfo
            //
            resources.ApplyResources(mPnlInfo, "mPnlInfo");
            mPnlInfo.Controls.Add(mImgInfo);
            mPnlInfo.Controls.Add(mLnkParentChannel);
            mPnlInfo.Name = "mPnlInfo";
            //
            // mImgInfo
            //
            resources.ApplyResources(mImgInfo, "mImgInfo");
            mImgInfo.Image = Images.Images.Information;
            mImgInfo.Name = "mImgInfo";
            mImgInfo.TabStop = false;
            //
            // mLnkParentChannel
            //
            resources.ApplyResources(mLnkParentChannel, "mLnkParentChannel");
            mLnkParentChannel.Name = "mLnkParentChannel";
            mLnkParentChannel.TabStop = true;
            mLnkParentChannel.LinkClicked += OnMLnkParentChannelLinkClicked;
            //
            // mBtnChooseStimDataSource
            //
            resources.ApplyResources(mBtnChooseStimDataSource, "mBtnChooseStimDataSource");
            mBtnChooseStimDataSource.Name = "mBtnChooseStimDataSource";
            mBtnChooseStimDataSource.UseVisualStyleBackColor = true;
            mBtnChooseStimDataSource.Click += OnBtnChooseStimDataSourceClick;
            //
            // mTxtStimDataSource
            //
            resources.ApplyResources(mTxtStimDataSource, "mTxtStimDataSource");
            mTxtStimDataSource.BackColor = SystemColors.Control;
            mTxtStimDataSource.ForeColor = SystemColors.GrayText;
            mTxtStimDataSource.Name = "mTxtStimDataSource";
            mTxtStimDataSource.ReadOnly = true;
            //
            // mChkReplayFileData
            //
            resources.ApplyResources(mChkReplayFileData, "mChkReplayFileData");
            mChkReplayFileData.Name = "mChkReplayFileData";
            mChkReplayFileData.UseVisualStyleBackColor = true;
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // mTitledGroup
            //
            resources.ApplyResources(mTitledGroup, "mTitledGroup");
            mTitledGroup.AutoSizeGroup = true;
            mTitledGroup.BackColor = SystemColors.Window;
            mTitledGroup.Controls.Add(mNumMaxStartupTime);
            mTitledGroup.Controls.Add(label13);
            mTitledGroup.Controls.Add(label14);
            mTitledGroup.Image = null;
            mTitledGroup.Name = "mTitledGroup";
            //
            // mNumMaxStartupTime
            //
            resources.ApplyResources(mNumMaxStartupTime, "mNumMaxStartupTime");
            mNumMaxStartupTime.Maximum = new decimal(new int[] { 6500, 0, 0, 0 });
            mNumMaxStartupTime.Name = "mNumMaxStartupTime";
            //
            // label13
            //
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            //
            // label14
            //
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            //
            // SettingsPageSensorPsi5
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(mTitledGroupSimulationSettings);
            Controls.Add(mTitledGroup);
            Name = "SettingsPageSensorPsi5";
            mTitledGroupSimulationSettings.ResumeLayout(false);
            mTitledGroupSimulationSettings.PerformLayout();
            mPnlInfo.ResumeLayout(false);
            mPnlInfo.PerformLayout();
            ((ISupportInitialize)mImgInfo).EndInit();
            mTitledGroup.ResumeLayout(false);
            mTitledGroup.PerformLayout();
            ((ISupportInitialize)mNumMaxStartupTime).EndInit();
            ResumeLayout(false);
        }
    }
}
