namespace JaldaNex.IO.View.IOPiggy
{
  partial class IOPiggySettingsPagePwm
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOPiggySettingsPagePwm));
      this.mPWMCaptureTimeout = new System.Windows.Forms.NumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.mPWMFrequency = new System.Windows.Forms.NumericUpDown();
      this.mPWMDutyCycle = new System.Windows.Forms.NumericUpDown();
      this.label17 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.label16 = new System.Windows.Forms.Label();
      this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
      this.mGroupCapture = new Vector.Common.Forms.TitledGroup();
      ((System.ComponentModel.ISupportInitialize)(this.mPWMCaptureTimeout)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mPWMFrequency)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mPWMDutyCycle)).BeginInit();
      this.titledGroup1.SuspendLayout();
      this.mGroupCapture.SuspendLayout();
      this.SuspendLayout();
      // 
      // mPWMCaptureTimeout
      // 
      this.mPWMCaptureTimeout.DecimalPlaces = 2;
      resources.ApplyResources(this.mPWMCaptureTimeout, "mPWMCaptureTimeout");
      this.mPWMCaptureTimeout.Maximum = new decimal(new int[] {
            660,
            0,
            0,
            0});
      this.mPWMCaptureTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.mPWMCaptureTimeout.Name = "mPWMCaptureTimeout";
      this.mPWMCaptureTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // 
      // mPWMFrequency
      // 
      this.mPWMFrequency.DecimalPlaces = 2;
      resources.ApplyResources(this.mPWMFrequency, "mPWMFrequency");
      this.mPWMFrequency.Maximum = new decimal(new int[] {
            280000,
            0,
            0,
            0});
      this.mPWMFrequency.Minimum = new decimal(new int[] {
            17,
            0,
            0,
            196608});
      this.mPWMFrequency.Name = "mPWMFrequency";
      this.mPWMFrequency.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
      // 
      // mPWMDutyCycle
      // 
      this.mPWMDutyCycle.DecimalPlaces = 2;
      resources.ApplyResources(this.mPWMDutyCycle, "mPWMDutyCycle");
      this.mPWMDutyCycle.Name = "mPWMDutyCycle";
      // 
      // label17
      // 
      resources.ApplyResources(this.label17, "label17");
      this.label17.Name = "label17";
      // 
      // label15
      // 
      resources.ApplyResources(this.label15, "label15");
      this.label15.Name = "label15";
      // 
      // label18
      // 
      resources.ApplyResources(this.label18, "label18");
      this.label18.Name = "label18";
      // 
      // label16
      // 
      resources.ApplyResources(this.label16, "label16");
      this.label16.Name = "label16";
      // 
      // titledGroup1
      // 
      this.titledGroup1.AutoSizeGroup = true;
      this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
      this.titledGroup1.Controls.Add(this.mPWMFrequency);
      this.titledGroup1.Controls.Add(this.mPWMDutyCycle);
      this.titledGroup1.Controls.Add(this.label16);
      this.titledGroup1.Controls.Add(this.label17);
      this.titledGroup1.Controls.Add(this.label18);
      this.titledGroup1.Controls.Add(this.label15);
      resources.ApplyResources(this.titledGroup1, "titledGroup1");
      this.titledGroup1.Image = null;
      this.titledGroup1.Name = "titledGroup1";
      // 
      // mGroupCapture
      // 
      this.mGroupCapture.AutoSizeGroup = true;
      this.mGroupCapture.BackColor = System.Drawing.SystemColors.Window;
      this.mGroupCapture.Controls.Add(this.mPWMCaptureTimeout);
      this.mGroupCapture.Controls.Add(this.label1);
      this.mGroupCapture.Controls.Add(this.label11);
      resources.ApplyResources(this.mGroupCapture, "mGroupCapture");
      this.mGroupCapture.Image = null;
      this.mGroupCapture.Name = "mGroupCapture";
      // 
      // IOPiggySettingsPagePwm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.mGroupCapture);
      this.Controls.Add(this.titledGroup1);
      this.Name = "IOPiggySettingsPagePwm";
      ((System.ComponentModel.ISupportInitialize)(this.mPWMCaptureTimeout)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mPWMFrequency)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mPWMDutyCycle)).EndInit();
      this.titledGroup1.ResumeLayout(false);
      this.titledGroup1.PerformLayout();
      this.mGroupCapture.ResumeLayout(false);
      this.mGroupCapture.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.NumericUpDown mPWMCaptureTimeout;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.NumericUpDown mPWMFrequency;
    private System.Windows.Forms.NumericUpDown mPWMDutyCycle;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label16;
    private Vector.Common.Forms.TitledGroup titledGroup1;
    private Vector.Common.Forms.TitledGroup mGroupCapture;
  }
}
