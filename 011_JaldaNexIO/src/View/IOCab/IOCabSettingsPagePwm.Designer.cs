using Vector.Common.Forms;

namespace JaldaNex.IO.View.IOCab
{
    partial class IOCabSettingsPagePwm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOCabSettingsPagePwm));
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.label14 = new System.Windows.Forms.Label();
            this.mNumDutyCycle = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.mCbxPWMRange = new System.Windows.Forms.ComboBox();
            this.mNumFrequency = new System.Windows.Forms.NumericUpDown();
            this.mPnlWarning = new System.Windows.Forms.Panel();
            this.lblPWMWarning = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.mCbxCaptureFrequency = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.mGroupPwmCapture = new Vector.Common.Forms.TitledGroup();
            this.titledGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumDutyCycle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFrequency)).BeginInit();
            this.mPnlWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.mGroupPwmCapture.SuspendLayout();
            this.SuspendLayout();
            // 
            // titledGroup1
            // 
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.label14);
            this.titledGroup1.Controls.Add(this.mNumDutyCycle);
            this.titledGroup1.Controls.Add(this.label15);
            this.titledGroup1.Controls.Add(this.label4);
            this.titledGroup1.Controls.Add(this.label10);
            this.titledGroup1.Controls.Add(this.label6);
            this.titledGroup1.Controls.Add(this.mCbxPWMRange);
            this.titledGroup1.Controls.Add(this.mNumFrequency);
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // mNumDutyCycle
            // 
            this.mNumDutyCycle.DecimalPlaces = 1;
            this.mNumDutyCycle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.mNumDutyCycle, "mNumDutyCycle");
            this.mNumDutyCycle.Name = "mNumDutyCycle";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // mCbxPWMRange
            // 
            this.mCbxPWMRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxPWMRange.FormattingEnabled = true;
            this.mCbxPWMRange.Items.AddRange(new object[] {
            resources.GetString("mCbxPWMRange.Items"),
            resources.GetString("mCbxPWMRange.Items1")});
            resources.ApplyResources(this.mCbxPWMRange, "mCbxPWMRange");
            this.mCbxPWMRange.Name = "mCbxPWMRange";
            this.mCbxPWMRange.SelectedIndexChanged += new System.EventHandler(this.OnMCbxPWMRangeSelectedIndexChanged);
            // 
            // mNumFrequency
            // 
            resources.ApplyResources(this.mNumFrequency, "mNumFrequency");
            this.mNumFrequency.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.mNumFrequency.Name = "mNumFrequency";
            // 
            // mPnlWarning
            // 
            this.mPnlWarning.Controls.Add(this.lblPWMWarning);
            this.mPnlWarning.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.mPnlWarning, "mPnlWarning");
            this.mPnlWarning.Name = "mPnlWarning";
            // 
            // lblPWMWarning
            // 
            this.lblPWMWarning.AutoEllipsis = true;
            resources.ApplyResources(this.lblPWMWarning, "lblPWMWarning");
            this.lblPWMWarning.Name = "lblPWMWarning";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::JaldaNex.IO.Properties.Resources.Warning;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // mCbxCaptureFrequency
            // 
            this.mCbxCaptureFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxCaptureFrequency.FormattingEnabled = true;
            this.mCbxCaptureFrequency.Items.AddRange(new object[] {
            resources.GetString("mCbxCaptureFrequency.Items"),
            resources.GetString("mCbxCaptureFrequency.Items1"),
            resources.GetString("mCbxCaptureFrequency.Items2"),
            resources.GetString("mCbxCaptureFrequency.Items3")});
            resources.ApplyResources(this.mCbxCaptureFrequency, "mCbxCaptureFrequency");
            this.mCbxCaptureFrequency.Name = "mCbxCaptureFrequency";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // mGroupPwmCapture
            // 
            this.mGroupPwmCapture.AutoSizeGroup = true;
            this.mGroupPwmCapture.BackColor = System.Drawing.SystemColors.Window;
            this.mGroupPwmCapture.Controls.Add(this.label11);
            this.mGroupPwmCapture.Controls.Add(this.mCbxCaptureFrequency);
            this.mGroupPwmCapture.Controls.Add(this.mPnlWarning);
            this.mGroupPwmCapture.Controls.Add(this.label5);
            resources.ApplyResources(this.mGroupPwmCapture, "mGroupPwmCapture");
            this.mGroupPwmCapture.Image = null;
            this.mGroupPwmCapture.Name = "mGroupPwmCapture";
            // 
            // IOCabSettingsPagePwm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mGroupPwmCapture);
            this.Controls.Add(this.titledGroup1);
            this.Name = "IOCabSettingsPagePwm";
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumDutyCycle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFrequency)).EndInit();
            this.mPnlWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.mGroupPwmCapture.ResumeLayout(false);
            this.mGroupPwmCapture.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Vector.Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.Panel mPnlWarning;
        private System.Windows.Forms.Label lblPWMWarning;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox mCbxCaptureFrequency;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown mNumDutyCycle;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox mCbxPWMRange;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown mNumFrequency;
        private System.Windows.Forms.Label label6;
        private Vector.Common.Forms.TitledGroup mGroupPwmCapture;
    }
}
