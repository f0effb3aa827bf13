/*
 * Shows the simulated supply voltage of one SentEcuConfig. A single numeric control is bound to
 * SupplyVoltageV through a DataBindingManager, and its value is written back into that config
 * object. The constructor builds the controls, sets the help page, binds the field and adds its
 * tooltip, then refreshes the display from the config.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Resources;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using Vector.Common.Forms;
using Strings = ZenraRo.SensorConfigurator.Resources.Strings;
using Images = ZenraRo.SensorConfigurator.Resources.Images;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Sent
{
    /////////////////////////////////////////////////////////////////////////
    //
    // Description:
    // 
    //   Module config Dialog: Simulated Configuration of a SENT ECU
    //
    /////////////////////////////////////////////////////////////////////////
    internal class SettingsPageEcuSent : SettingsPageBase
    {
        /////////////////////////////////////////////////////////////////////////
        // Members
        /////////////////////////////////////////////////////////////////////////
        private readonly DataBindingManager mBindings;
        /// <summary>
        /// This config object is edited in place by the binding's setter.
        /// </summary>
        private readonly SentEcuConfig mCfg;

        private IContainer components;
        private TitledGroup mTitledGroupSimulationSettings;
        private Label label3;
        /// <summary>
        /// The designer decimal bits give a range of 1.5 to 6 in steps of 0.1, shown with one
        /// decimal place, with a starting value of 1.5. The value 65536 in each array sets a scale
        /// of one decimal digit, so the element 15 means 1.5 and the element 1 means 0.1.
        /// </summary>
        private NumericUpDown mNumSupplyVoltage;
        private Label label4;

        /////////////////////////////////////////////////////////////////////////
        // CTor/DTor
        /////////////////////////////////////////////////////////////////////////
        public SettingsPageEcuSent(SentEcuConfig cfg)
        {
            // The numeric control must be created before the binding and tooltip below refer to
            // it.
            InitializeComponent();

            mBindings = new DataBindingManager();

            mCfg = cfg;

            // Help
            HelpPage = HelpPages.SentEcu;

            // Simulation settings
            mBindings.AddDataBinding(new DataBinding<double>(mNumSupplyVoltage, value => mCfg.SupplyVoltageV = value, () => mCfg.SupplyVoltageV));

            // Tool tips
            ToolTipManager.CreateToolTip(mNumSupplyVoltage, Strings.Tooltips.SettingsPageEcuSent_mNumSupplyVoltage, Strings.Tooltips.SettingsPageEcuSent_mNumSupplyVoltage_title, null);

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

        /////////////////////////////////////////////////////////////////////////
        // Methods
        /////////////////////////////////////////////////////////////////////////
        public sealed override void RefreshGuiSettings()
        {
            // This page has no enable states to recompute, so a refresh only updates the bound
            // control. The sealed modifier stops subclasses from overriding it.
            mBindings.RefreshGuiSettings();
        }

        /////////////////////////////////////////////////////////////////////////
        // Designer
        /////////////////////////////////////////////////////////////////////////
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsPageEcuSent));
            mTitledGroupSimulationSettings = new TitledGroup();
            label3 = new Label();
            mNumSupplyVoltage = new NumericUpDown();
            label4 = new Label();
            mTitledGroupSimulationSettings.SuspendLayout();
            ((ISupportInitialize)mNumSupplyVoltage).BeginInit();
            SuspendLayout();
            //
            // mTitledGroupSimulationSettings
            //
            resources.ApplyResources(mTitledGroupSimulationSettings, "mTitledGroupSimulationSettings");
            mTitledGroupSimulationSettings.AutoSizeGroup = true;
            mTitledGroupSimulationSettings.BackColor = SystemColors.Window;
            mTitledGroupSimulationSettings.Controls.Add(label3);
            mTitledGroupSimulationSettings.Controls.Add(mNumSupplyVoltage);
            mTitledGroupSimulationSettings.Controls.Add(label4);
            mTitledGroupSimulationSettings.Image = Images.Images.modeOffline;
            mTitledGroupSimulationSettings.Name = "mTitledGroupSimulationSettings";
            //
            // label3
            //
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            //
            // mNumSupplyVoltage
            //
            resources.ApplyResources(mNumSupplyVoltage, "mNumSupplyVoltage");
            mNumSupplyVoltage.DecimalPlaces = 1;
            mNumSupplyVoltage.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            mNumSupplyVoltage.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            mNumSupplyVoltage.Minimum = new decimal(new int[] { 15, 0, 0, 65536 });
            mNumSupplyVoltage.Name = "mNumSupplyVoltage";
            mNumSupplyVoltage.Value = new decimal(new int[] { 15, 0, 0, 65536 });
            //
            // label4
            //
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            //
            // SettingsPageEcuSent
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(mTitledGroupSimulationSettings);
            Name = "SettingsPageEcuSent";
            mTitledGroupSimulationSettings.ResumeLayout(false);
            mTitledGroupSimulationSettings.PerformLayout();
            ((ISupportInitialize)mNumSupplyVoltage).EndInit();
            ResumeLayout(false);
        }
    }
}
