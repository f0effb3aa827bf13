namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2c
{
    internal partial class SettingsPageSensorI2C
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageSensorI2C));
            this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
            this.mCbxAddressMode = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mNumAddress = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.mTitledGroupSimulationSettings = new Vector.Common.Forms.TitledGroup();
            this.mChkAckGeneralCall = new System.Windows.Forms.CheckBox();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mTitledGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumAddress)).BeginInit();
            this.mTitledGroupSimulationSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.mCbxAddressMode);
            this.mTitledGroup.Controls.Add(this.label2);
            this.mTitledGroup.Controls.Add(this.mNumAddress);
            this.mTitledGroup.Controls.Add(this.label1);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // mCbxAddressMode
            // 
            this.mCbxAddressMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxAddressMode.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxAddressMode, "mCbxAddressMode");
            this.mCbxAddressMode.MaximumValue = 0L;
            this.mCbxAddressMode.MinimumValue = 0L;
            this.mCbxAddressMode.Name = "mCbxAddressMode";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mNumAddress
            // 
            this.mNumAddress.Hexadecimal = true;
            this.mNumAddress.HexDigitCount = 3;
            resources.ApplyResources(this.mNumAddress, "mNumAddress");
            this.mNumAddress.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.mNumAddress.Name = "mNumAddress";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mTitledGroupSimulationSettings
            // 
            this.mTitledGroupSimulationSettings.AutoSizeGroup = true;
            this.mTitledGroupSimulationSettings.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroupSimulationSettings.Controls.Add(this.mChkAckGeneralCall);
            resources.ApplyResources(this.mTitledGroupSimulationSettings, "mTitledGroupSimulationSettings");
            this.mTitledGroupSimulationSettings.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
            this.mTitledGroupSimulationSettings.Name = "mTitledGroupSimulationSettings";
            // 
            // mChkAckGeneralCall
            // 
            resources.ApplyResources(this.mChkAckGeneralCall, "mChkAckGeneralCall");
            this.mChkAckGeneralCall.Name = "mChkAckGeneralCall";
            this.mChkAckGeneralCall.UseVisualStyleBackColor = true;
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider.ContainerControl = this;
            // 
            // SettingsPageSensorI2C
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroupSimulationSettings);
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageSensorI2C";
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumAddress)).EndInit();
            this.mTitledGroupSimulationSettings.ResumeLayout(false);
            this.mTitledGroupSimulationSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Vector.Common.Forms.TitledGroup mTitledGroup;
        private System.Windows.Forms.Label label1;
        private UserControls.HexNumericUpDown mNumAddress;
        private Vector.Common.Forms.TitledGroup mTitledGroupSimulationSettings;
        private System.Windows.Forms.CheckBox mChkAckGeneralCall;
        private System.Windows.Forms.Label label2;
        private UserControls.BetterComboBox mCbxAddressMode;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
    }
}
