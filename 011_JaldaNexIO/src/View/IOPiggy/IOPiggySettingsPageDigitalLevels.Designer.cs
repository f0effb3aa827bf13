namespace JaldaNex.IO.View.IOPiggy
{
  partial class IOPiggySettingsPageDigitalLevels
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOPiggySettingsPageDigitalLevels));
      this.label30 = new System.Windows.Forms.Label();
      this.mCmbDigiOutputLevel = new System.Windows.Forms.ComboBox();
      this.lblThreshold2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label31 = new System.Windows.Forms.Label();
      this.label32 = new System.Windows.Forms.Label();
      this.mDigiThreshold = new System.Windows.Forms.NumericUpDown();
      this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
      this.mGroupHoldingTime = new Vector.Common.Forms.TitledGroup();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.label26 = new System.Windows.Forms.Label();
      this.label27 = new System.Windows.Forms.Label();
      this.mLowHoldTime = new System.Windows.Forms.NumericUpDown();
      this.label28 = new System.Windows.Forms.Label();
      this.mHighHoldTime = new System.Windows.Forms.NumericUpDown();
      this.label29 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.mDigiThreshold)).BeginInit();
      this.titledGroup1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      this.titledGroup2.SuspendLayout();
      this.mGroupHoldingTime.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mLowHoldTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mHighHoldTime)).BeginInit();
      this.SuspendLayout();
      // 
      // label30
      // 
      resources.ApplyResources(this.label30, "label30");
      this.label30.Name = "label30";
      // 
      // mCmbDigiOutputLevel
      // 
      this.mCmbDigiOutputLevel.DisplayMember = "Name";
      this.mCmbDigiOutputLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mCmbDigiOutputLevel.FormattingEnabled = true;
      resources.ApplyResources(this.mCmbDigiOutputLevel, "mCmbDigiOutputLevel");
      this.mCmbDigiOutputLevel.Name = "mCmbDigiOutputLevel";
      this.mCmbDigiOutputLevel.ValueMember = "Value";
      // 
      // lblThreshold2
      // 
      resources.ApplyResources(this.lblThreshold2, "lblThreshold2");
      this.lblThreshold2.Name = "lblThreshold2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label31
      // 
      resources.ApplyResources(this.label31, "label31");
      this.label31.Name = "label31";
      // 
      // label32
      // 
      resources.ApplyResources(this.label32, "label32");
      this.label32.Name = "label32";
      // 
      // mDigiThreshold
      // 
      this.mDigiThreshold.DecimalPlaces = 1;
      resources.ApplyResources(this.mDigiThreshold, "mDigiThreshold");
      this.mDigiThreshold.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
      this.mDigiThreshold.Name = "mDigiThreshold";
      this.mDigiThreshold.ValueChanged += new System.EventHandler(this.OnMDigiThresholdValueChanged);
      // 
      // titledGroup1
      // 
      this.titledGroup1.AutoSizeGroup = true;
      this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
      this.titledGroup1.Controls.Add(this.lblThreshold2);
      this.titledGroup1.Controls.Add(this.label3);
      this.titledGroup1.Controls.Add(this.pictureBox3);
      this.titledGroup1.Controls.Add(this.label2);
      this.titledGroup1.Controls.Add(this.mDigiThreshold);
      this.titledGroup1.Controls.Add(this.label32);
      this.titledGroup1.Controls.Add(this.label31);
      resources.ApplyResources(this.titledGroup1, "titledGroup1");
      this.titledGroup1.Image = null;
      this.titledGroup1.Name = "titledGroup1";
      // 
      // pictureBox3
      // 
      this.pictureBox3.BackColor = System.Drawing.SystemColors.Window;
      this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pictureBox3.Image = JaldaNex.IO.Properties.Resources.Schmitt;
      resources.ApplyResources(this.pictureBox3, "pictureBox3");
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.TabStop = false;
      // 
      // titledGroup2
      // 
      this.titledGroup2.AutoSizeGroup = true;
      this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
      this.titledGroup2.Controls.Add(this.label30);
      this.titledGroup2.Controls.Add(this.mCmbDigiOutputLevel);
      resources.ApplyResources(this.titledGroup2, "titledGroup2");
      this.titledGroup2.Image = null;
      this.titledGroup2.Name = "titledGroup2";
      // 
      // mGroupHoldingTime
      // 
      this.mGroupHoldingTime.AutoSizeGroup = true;
      this.mGroupHoldingTime.BackColor = System.Drawing.SystemColors.Window;
      this.mGroupHoldingTime.Controls.Add(this.pictureBox2);
      this.mGroupHoldingTime.Controls.Add(this.label26);
      this.mGroupHoldingTime.Controls.Add(this.label27);
      this.mGroupHoldingTime.Controls.Add(this.mLowHoldTime);
      this.mGroupHoldingTime.Controls.Add(this.label28);
      this.mGroupHoldingTime.Controls.Add(this.mHighHoldTime);
      this.mGroupHoldingTime.Controls.Add(this.label29);
      resources.ApplyResources(this.mGroupHoldingTime, "mGroupHoldingTime");
      this.mGroupHoldingTime.Image = null;
      this.mGroupHoldingTime.Name = "mGroupHoldingTime";
      // 
      // pictureBox2
      // 
      this.pictureBox2.BackColor = System.Drawing.SystemColors.Window;
      this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pictureBox2.Image = JaldaNex.IO.Properties.Resources.OutputHold;
      resources.ApplyResources(this.pictureBox2, "pictureBox2");
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.TabStop = false;
      // 
      // label26
      // 
      resources.ApplyResources(this.label26, "label26");
      this.label26.Name = "label26";
      // 
      // label27
      // 
      resources.ApplyResources(this.label27, "label27");
      this.label27.Name = "label27";
      // 
      // mLowHoldTime
      // 
      this.mLowHoldTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
      resources.ApplyResources(this.mLowHoldTime, "mLowHoldTime");
      this.mLowHoldTime.Maximum = new decimal(new int[] {
            655000,
            0,
            0,
            0});
      this.mLowHoldTime.Name = "mLowHoldTime";
      // 
      // label28
      // 
      resources.ApplyResources(this.label28, "label28");
      this.label28.Name = "label28";
      // 
      // mHighHoldTime
      // 
      this.mHighHoldTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
      resources.ApplyResources(this.mHighHoldTime, "mHighHoldTime");
      this.mHighHoldTime.Maximum = new decimal(new int[] {
            655000,
            0,
            0,
            0});
      this.mHighHoldTime.Name = "mHighHoldTime";
      // 
      // label29
      // 
      resources.ApplyResources(this.label29, "label29");
      this.label29.Name = "label29";
      // 
      // IOPiggySettingsPageDigitalLevels
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.mGroupHoldingTime);
      this.Controls.Add(this.titledGroup2);
      this.Controls.Add(this.titledGroup1);
      this.Name = "IOPiggySettingsPageDigitalLevels";
      ((System.ComponentModel.ISupportInitialize)(this.mDigiThreshold)).EndInit();
      this.titledGroup1.ResumeLayout(false);
      this.titledGroup1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      this.titledGroup2.ResumeLayout(false);
      this.titledGroup2.PerformLayout();
      this.mGroupHoldingTime.ResumeLayout(false);
      this.mGroupHoldingTime.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mLowHoldTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mHighHoldTime)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.ComboBox mCmbDigiOutputLevel;
    private System.Windows.Forms.Label lblThreshold2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.NumericUpDown mDigiThreshold;
    private Vector.Common.Forms.TitledGroup titledGroup1;
    private Vector.Common.Forms.TitledGroup titledGroup2;
    private Vector.Common.Forms.TitledGroup mGroupHoldingTime;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.NumericUpDown mLowHoldTime;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.NumericUpDown mHighHoldTime;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.PictureBox pictureBox2;
  }
}
