namespace JaldaNex.IO.View.IOCab
{
    partial class IOCabSettingsPageAnalogVoltages
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOCabSettingsPageAnalogVoltages));
            this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.mLblAnalogPin3 = new System.Windows.Forms.Label();
            this.mLblAnalogPin0 = new System.Windows.Forms.Label();
            this.mLblAnalogPin2 = new System.Windows.Forms.Label();
            this.mCbxRange1 = new System.Windows.Forms.ComboBox();
            this.mLblAnalogPin1 = new System.Windows.Forms.Label();
            this.mCbxRange2 = new System.Windows.Forms.ComboBox();
            this.titledGroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // titledGroup2
            // 
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.AutoSizeGroup = true;
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.label13);
            this.titledGroup2.Controls.Add(this.label12);
            this.titledGroup2.Controls.Add(this.mLblAnalogPin3);
            this.titledGroup2.Controls.Add(this.mLblAnalogPin0);
            this.titledGroup2.Controls.Add(this.mLblAnalogPin2);
            this.titledGroup2.Controls.Add(this.mCbxRange1);
            this.titledGroup2.Controls.Add(this.mLblAnalogPin1);
            this.titledGroup2.Controls.Add(this.mCbxRange2);
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // mLblAnalogPin3
            // 
            resources.ApplyResources(this.mLblAnalogPin3, "mLblAnalogPin3");
            this.mLblAnalogPin3.Name = "mLblAnalogPin3";
            // 
            // mLblAnalogPin0
            // 
            resources.ApplyResources(this.mLblAnalogPin0, "mLblAnalogPin0");
            this.mLblAnalogPin0.Name = "mLblAnalogPin0";
            // 
            // mLblAnalogPin2
            // 
            resources.ApplyResources(this.mLblAnalogPin2, "mLblAnalogPin2");
            this.mLblAnalogPin2.Name = "mLblAnalogPin2";
            // 
            // mCbxRange1
            // 
            resources.ApplyResources(this.mCbxRange1, "mCbxRange1");
            this.mCbxRange1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxRange1.FormattingEnabled = true;
            this.mCbxRange1.Items.AddRange(new object[] {
            resources.GetString("mCbxRange1.Items"),
            resources.GetString("mCbxRange1.Items1")});
            this.mCbxRange1.Name = "mCbxRange1";
            // 
            // mLblAnalogPin1
            // 
            resources.ApplyResources(this.mLblAnalogPin1, "mLblAnalogPin1");
            this.mLblAnalogPin1.Name = "mLblAnalogPin1";
            // 
            // mCbxRange2
            // 
            resources.ApplyResources(this.mCbxRange2, "mCbxRange2");
            this.mCbxRange2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxRange2.FormattingEnabled = true;
            this.mCbxRange2.Items.AddRange(new object[] {
            resources.GetString("mCbxRange2.Items"),
            resources.GetString("mCbxRange2.Items1")});
            this.mCbxRange2.Name = "mCbxRange2";
            // 
            // IOCabSettingsPageAnalogVoltages
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.titledGroup2);
            this.Name = "IOCabSettingsPageAnalogVoltages";
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Vector.Common.Forms.TitledGroup titledGroup2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label mLblAnalogPin3;
        private System.Windows.Forms.Label mLblAnalogPin0;
        private System.Windows.Forms.Label mLblAnalogPin2;
        private System.Windows.Forms.ComboBox mCbxRange1;
        private System.Windows.Forms.Label mLblAnalogPin1;
        private System.Windows.Forms.ComboBox mCbxRange2;
    }
}
