/*
 * Presents a settings tab for a config's trigger settings, covering a cycle time spinner and an
 * update-on-change checkbox. The constructor builds the controls, fits the spinner range to the
 * config's limits and then loads the current values. ApplyChanges writes the controls back to the
 * config, and RefreshUiFromModel reloads them. The config holds cycle time in units 1000 times
 * finer than the spinner shows.
 */
using System;
using System.Windows.Forms;
using JaldaNex.IO.VN1630IO;

namespace JaldaNex.IO.View.VN1630IO
{
    public class VN1630IOSettingsPageAcquisition : UserControl, ISettingsPage
    {
        #region private members
        /// <summary>
        /// Shared with the caller; it is read on construction and refresh, and written only by
        /// ApplyChanges.
        /// </summary>
        readonly IVN1630IOConfig mCfg;
        #endregion

        /// <summary>
        /// initializing Configure Panel Acquisition tab
        /// </summary>
        /// <param name="cfg"> Configuration Data passed between the Host and Server</param>
        /// <param name="observer">Configurator Config Observer that send notifications on config changes</param>
        public VN1630IOSettingsPageAcquisition(IVN1630IOConfig cfg, IConfigObserver observer)
        {
            InitializeComponent();

            mCfg = cfg;

            // The range must be set before the value, because NumericUpDown throws when Value
            // falls outside Minimum..Maximum, and the designer range is 1..10000.
            SetMinMaxValues();
            SetInitialValues();
        }

        public Control PageControl { get { return this; } }

        public IOHelpPages HelpPage { get { return IOHelpPages.VNIOAcquisitionSettings; } }

        public String TabTitle { get { return Properties.LocalStrings.TabTitle_Acquistion; } }


        /// <summary>
        /// Applying Acquisition  TabControl changes to the model
        /// </summary>
        public void ApplyChanges()
        {
            // Scales the spinner unit up to the config unit, so a spinner value of 10 is stored as
            // 10000.
            mCfg.TriggerSettings.CycleTime      = (UInt32)(mCycleTime.Value) * 1000;
            mCfg.TriggerSettings.UpdateOnChange = mChkUpdateOnChange.Checked;
        }

        /// <summary>
        /// Set UI on Acquisition TabControl
        /// </summary>
        public void RefreshUiFromModel()
        {
            // Overwrites any edits that have not been applied with the config's current values.
            SetInitialValues();
        }

        #region Private methods
        /// <summary>
        /// Set the Acquisition  TabControl  initial value
        /// </summary>
        private void SetInitialValues()
        {
            // Timing Configuration
            mCycleTime.Value            = (UInt32)(mCfg.TriggerSettings.CycleTime / 1000d);
            
            // UpdateOnChange checkbox
            mChkUpdateOnChange.Checked = mCfg.TriggerSettings.UpdateOnChange;
        }

        /// <summary>
        /// Set the Acquisition  TabControl maximum and minimum range of the numeric values
        /// </summary>
        private void SetMinMaxValues()
        {
            // Timing Configuration
            mCycleTime.Minimum = (Decimal)(mCfg.TriggerSettings.kMinCycleTime / 1000d);
            // The limits are divided by 1000 into the spinner unit, so a config limit of 1000
            // shows as 1.
            mCycleTime.Maximum = (Decimal)(mCfg.TriggerSettings.kMaxCycleTime / 1000d);
        }
       
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VN1630IOSettingsPageAcquisition));
            this.mCycleTime = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
            this.mChkUpdateOnChange = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mCycleTime)).BeginInit();
            this.titledGroup1.SuspendLayout();
            this.titledGroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mCycleTime
            // 
            resources.ApplyResources(this.mCycleTime, "mCycleTime");
            this.mCycleTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.mCycleTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mCycleTime.Name = "mCycleTime";
            this.mCycleTime.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // titledGroup1
            // 
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.label6);
            this.titledGroup1.Controls.Add(this.mCycleTime);
            this.titledGroup1.Controls.Add(this.label8);
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // titledGroup2
            // 
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.AutoSizeGroup = true;
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.mChkUpdateOnChange);
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // mChkUpdateOnChange
            // 
            resources.ApplyResources(this.mChkUpdateOnChange, "mChkUpdateOnChange");
            this.mChkUpdateOnChange.Name = "mChkUpdateOnChange";
            this.mChkUpdateOnChange.UseVisualStyleBackColor = true;
            // 
            // VN1630IOSettingsPageAcquisition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.titledGroup2);
            this.Controls.Add(this.titledGroup1);
            this.Name = "VN1630IOSettingsPageAcquisition";
            ((System.ComponentModel.ISupportInitialize)(this.mCycleTime)).EndInit();
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            this.ResumeLayout(false);

        }
        
        private System.Windows.Forms.NumericUpDown mCycleTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private Vector.Common.Forms.TitledGroup titledGroup1;
        private Vector.Common.Forms.TitledGroup titledGroup2;
        private System.Windows.Forms.CheckBox mChkUpdateOnChange;
        #endregion
    }
}
