namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
    partial class SettingsPageChannelSpi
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
            if(disposing && ( components != null ))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageChannelSpi));
            this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
            this.mLnkChangeHighVoltage = new System.Windows.Forms.LinkLabel();
            this.mNumHighVoltage = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.mCbxChannels = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mNumLowVoltage = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.mTitledGroup.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mNumHighVoltage ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.mNumLowVoltage ) ).BeginInit();
            this.SuspendLayout();
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.mLnkChangeHighVoltage);
            this.mTitledGroup.Controls.Add(this.mNumHighVoltage);
            this.mTitledGroup.Controls.Add(this.label2);
            this.mTitledGroup.Controls.Add(this.mCbxChannels);
            this.mTitledGroup.Controls.Add(this.label4);
            this.mTitledGroup.Controls.Add(this.label13);
            this.mTitledGroup.Controls.Add(this.label1);
            this.mTitledGroup.Controls.Add(this.mNumLowVoltage);
            this.mTitledGroup.Controls.Add(this.label3);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = null;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // mLnkChangeHighVoltage
            // 
            this.mLnkChangeHighVoltage.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkChangeHighVoltage, "mLnkChangeHighVoltage");
            this.mLnkChangeHighVoltage.Name = "mLnkChangeHighVoltage";
            this.mLnkChangeHighVoltage.TabStop = true;
            this.mLnkChangeHighVoltage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkChangeHighVoltage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleLnkChangeHighVoltageClicked);
            // 
            // mNumHighVoltage
            // 
            this.mNumHighVoltage.BackColor = System.Drawing.SystemColors.Window;
            this.mNumHighVoltage.DecimalPlaces = 1;
            resources.ApplyResources(this.mNumHighVoltage, "mNumHighVoltage");
            this.mNumHighVoltage.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mNumHighVoltage.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.mNumHighVoltage.Name = "mNumHighVoltage";
            this.mNumHighVoltage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mCbxChannels
            // 
            this.mCbxChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxChannels.FormattingEnabled = true;
            resources.ApplyResources(this.mCbxChannels, "mCbxChannels");
            this.mCbxChannels.MaximumValue = 0L;
            this.mCbxChannels.MinimumValue = 0L;
            this.mCbxChannels.Name = "mCbxChannels";
            this.mCbxChannels.SelectedIndexChanged += new System.EventHandler(this.OnCbxChannelsSelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mNumLowVoltage
            // 
            this.mNumLowVoltage.BackColor = System.Drawing.SystemColors.Window;
            this.mNumLowVoltage.DecimalPlaces = 1;
            resources.ApplyResources(this.mNumLowVoltage, "mNumLowVoltage");
            this.mNumLowVoltage.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mNumLowVoltage.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.mNumLowVoltage.Name = "mNumLowVoltage";
            this.mNumLowVoltage.ReadOnly = true;
            this.mNumLowVoltage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // SettingsPageChannelSpi
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTitledGroup);
            this.Name = "SettingsPageChannelSpi";
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.mNumHighVoltage ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.mNumLowVoltage ) ).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label13;
        private UserControls.BetterComboBox mCbxChannels;
        private Vector.Common.Forms.TitledGroup mTitledGroup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown mNumLowVoltage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown mNumHighVoltage;
        private System.Windows.Forms.LinkLabel mLnkChangeHighVoltage;
    }
}
