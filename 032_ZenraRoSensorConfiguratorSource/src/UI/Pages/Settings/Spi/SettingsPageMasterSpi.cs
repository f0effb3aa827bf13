/*
 * Settings page for an SPI master configuration. It binds a polarity combo box to the config's
 * idle clock polarity through a DataBindingManager. It also rebuilds a table with one slave
 * control for each slave listed on the config's parent. The constructor adds the combo items and
 * the binding, then calls RefreshGuiSettings to fill the page.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
    using Configuration.Spi;
    using Resources.Strings;
    using Resources.Images;
    using UI.Common.DataBindings;
    using Source.Common;

    internal class SettingsPageMasterSpi : Common.SettingsPageBase
    {
        private readonly DataBindingManager mBindings;
        private readonly SpiMasterConfig mCfg;

        private IContainer components;
        private Vector.Common.Forms.TitledGroup mTitledGroupSimulationSettings;
        private TableLayoutPanel mSlaveConfigTable;
        private Label label5;
        private UserControls.BetterComboBox mCbxPolarity;

        public SettingsPageMasterSpi(SpiMasterConfig cfg)
        {
            InitializeComponent();
            mBindings = new DataBindingManager();
            mCfg = cfg;
            HelpPage = HelpPages.SpiEcu;
            // The two polarity items are added before the binding is created and before
            // RefreshGuiSettings runs at the end of the constructor.
            mCbxPolarity.Items.Add(LocalizedStrings.SpiIdlePolarityLow);
            mCbxPolarity.Items.Add(LocalizedStrings.SpiIdlePolarityHigh);
            // The setter and getter lambdas read and write mCfg directly, so combo changes edit
            // the config object passed to the constructor.
            mBindings.AddDataBinding(new DataBinding<SpiPolarities>(mCbxPolarity,
                value => { mCfg.IdleClockPolarity = value; },
                () => { return mCfg.IdleClockPolarity; }));
            ToolTipManager.CreateToolTip(
                mCbxPolarity,
                Tooltips.SettingsPageEcuSpi_mCbxPolarity,
                Tooltips.SettingsPageEcuSpi_mCbxPolarity_title,
                null);
            // RefreshGuiSettings is sealed, so this call from the constructor cannot reach a
            // subclass override.
            RefreshGuiSettings();
        }

        public override sealed void RefreshGuiSettings()
        {
            mBindings.RefreshGuiSettings();
            // The table is emptied and refilled from the current slave list, so repeated refreshes
            // do not leave stale slave controls.
            mSlaveConfigTable.Controls.Clear();
            uint spiSlaveRowIndex = 0;
            foreach (var slave in mCfg.Parent.Slaves)
            {
                var slaveCtrl = new UI.UserControls.SpiControls.SpiSlaveConfigControl
                {
                    ChipSelectLineIndex = spiSlaveRowIndex+1,
                    BoundSlaveConfig = slave,
                    Dock = DockStyle.Top
                };
                mSlaveConfigTable.Controls.Add(slaveCtrl);
                ++spiSlaveRowIndex;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SettingsPageMasterSpi));
            this.mTitledGroupSimulationSettings = new Vector.Common.Forms.TitledGroup();
            this.label5 = new System.Windows.Forms.Label();
            this.mCbxPolarity = new UI.UserControls.BetterComboBox();
            this.mSlaveConfigTable = new System.Windows.Forms.TableLayoutPanel();
            this.mTitledGroupSimulationSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitledGroupSimulationSettings
            // 
            this.mTitledGroupSimulationSettings.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupSimulationSettings.Controls.Add(this.label5);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mCbxPolarity);
            this.mTitledGroupSimulationSettings.Controls.Add(this.mSlaveConfigTable);
            resources.ApplyResources(this.mTitledGroupSimulationSettings, "mTitledGroupSimulationSettings");
            this.mTitledGroupSimulationSettings.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
            this.mTitledGroupSimulationSettings.Name = "mTitledGroupSimulationSettings";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // mCbxPolarity
            // 
            this.mCbxPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxPolarity.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxPolarity, "mCbxPolarity");
            this.mCbxPolarity.MaximumValue = ((long)(0));
            this.mCbxPolarity.MinimumValue = ((long)(0));
            this.mCbxPolarity.Name = "mCbxPolarity";
            // 
            // mSlaveConfigTable
            // 
            resources.ApplyResources(this.mSlaveConfigTable, "mSlaveConfigTable");
            this.mSlaveConfigTable.Name = "mSlaveConfigTable";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupSimulationSettings);
            this.Name = "SettingsPageMasterSpi";
            this.mTitledGroupSimulationSettings.ResumeLayout(false);
            this.mTitledGroupSimulationSettings.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
