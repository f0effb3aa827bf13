namespace JaldaNex.IO.View.IOCab
{
    partial class IOCabSettingsPageAcquisition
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOCabSettingsPageAcquisition));
            this.label9 = new System.Windows.Forms.Label();
            this.mCbxTriggerPin = new System.Windows.Forms.ComboBox();
            this.mNumTriggerLevel = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mCbxTriggerType = new System.Windows.Forms.ComboBox();
            this.mRadEnableCyclic = new System.Windows.Forms.RadioButton();
            this.mNumUpdateTime = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.mRadEnableAnalog = new System.Windows.Forms.RadioButton();
            this.mRadEnableDigital = new System.Windows.Forms.RadioButton();
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            ((System.ComponentModel.ISupportInitialize)(this.mNumTriggerLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumUpdateTime)).BeginInit();
            this.titledGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // mCbxTriggerPin
            // 
            resources.ApplyResources(this.mCbxTriggerPin, "mCbxTriggerPin");
            this.mCbxTriggerPin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxTriggerPin.FormattingEnabled = true;
            this.mCbxTriggerPin.Name = "mCbxTriggerPin";
            // 
            // mNumTriggerLevel
            // 
            resources.ApplyResources(this.mNumTriggerLevel, "mNumTriggerLevel");
            this.mNumTriggerLevel.DecimalPlaces = 1;
            this.mNumTriggerLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mNumTriggerLevel.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            196608});
            this.mNumTriggerLevel.Name = "mNumTriggerLevel";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mCbxTriggerType
            // 
            resources.ApplyResources(this.mCbxTriggerType, "mCbxTriggerType");
            this.mCbxTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxTriggerType.FormattingEnabled = true;
            this.mCbxTriggerType.Name = "mCbxTriggerType";
            // 
            // mRadEnableCyclic
            // 
            resources.ApplyResources(this.mRadEnableCyclic, "mRadEnableCyclic");
            this.mRadEnableCyclic.Name = "mRadEnableCyclic";
            this.mRadEnableCyclic.UseVisualStyleBackColor = true;
            this.mRadEnableCyclic.CheckedChanged += new System.EventHandler(this.OnMRadEnableCyclicCheckedChanged);
            // 
            // mNumUpdateTime
            // 
            resources.ApplyResources(this.mNumUpdateTime, "mNumUpdateTime");
            this.mNumUpdateTime.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.mNumUpdateTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumUpdateTime.Name = "mNumUpdateTime";
            this.mNumUpdateTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mRadEnableAnalog
            // 
            resources.ApplyResources(this.mRadEnableAnalog, "mRadEnableAnalog");
            this.mRadEnableAnalog.Checked = true;
            this.mRadEnableAnalog.Name = "mRadEnableAnalog";
            this.mRadEnableAnalog.TabStop = true;
            this.mRadEnableAnalog.UseVisualStyleBackColor = true;
            this.mRadEnableAnalog.CheckedChanged += new System.EventHandler(this.OnMRadEnableCyclicCheckedChanged);
            // 
            // mRadEnableDigital
            // 
            resources.ApplyResources(this.mRadEnableDigital, "mRadEnableDigital");
            this.mRadEnableDigital.Name = "mRadEnableDigital";
            this.mRadEnableDigital.UseVisualStyleBackColor = true;
            this.mRadEnableDigital.CheckedChanged += new System.EventHandler(this.OnMRadEnableCyclicCheckedChanged);
            // 
            // titledGroup1
            // 
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.mRadEnableCyclic);
            this.titledGroup1.Controls.Add(this.label9);
            this.titledGroup1.Controls.Add(this.mRadEnableDigital);
            this.titledGroup1.Controls.Add(this.mCbxTriggerPin);
            this.titledGroup1.Controls.Add(this.mRadEnableAnalog);
            this.titledGroup1.Controls.Add(this.mNumTriggerLevel);
            this.titledGroup1.Controls.Add(this.label8);
            this.titledGroup1.Controls.Add(this.label7);
            this.titledGroup1.Controls.Add(this.mNumUpdateTime);
            this.titledGroup1.Controls.Add(this.label3);
            this.titledGroup1.Controls.Add(this.mCbxTriggerType);
            this.titledGroup1.Controls.Add(this.label1);
            this.titledGroup1.Controls.Add(this.label2);
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // IOCabSettingsPageAcquisition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.titledGroup1);
            this.Name = "IOCabSettingsPageAcquisition";
            ((System.ComponentModel.ISupportInitialize)(this.mNumTriggerLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumUpdateTime)).EndInit();
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox mCbxTriggerPin;
        private System.Windows.Forms.NumericUpDown mNumTriggerLevel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox mCbxTriggerType;
        private System.Windows.Forms.RadioButton mRadEnableCyclic;
        private System.Windows.Forms.NumericUpDown mNumUpdateTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton mRadEnableAnalog;
        private System.Windows.Forms.RadioButton mRadEnableDigital;
        private Vector.Common.Forms.TitledGroup titledGroup1;
    }
}
