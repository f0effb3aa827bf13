namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
  partial class TriggerModeControl
  {
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerModeControl));
      this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.mLabelCycleTime = new System.Windows.Forms.Label();
      this.mRadioButtonPeriodic = new System.Windows.Forms.RadioButton();
      this.mRadioButtonManual = new System.Windows.Forms.RadioButton();
      this.mLabelOnKey = new System.Windows.Forms.Label();
      this.mTextBoxKey = new System.Windows.Forms.TextBox();
      this.mNumericUpDownCycleTime = new System.Windows.Forms.NumericUpDown();
      this.mTrackBarCycleTime = new System.Windows.Forms.TrackBar();
      this.mTableLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mNumericUpDownCycleTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mTrackBarCycleTime)).BeginInit();
      this.SuspendLayout();
      // 
      // mTableLayoutPanel
      // 
      this.mTableLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
      this.mTableLayoutPanel.Controls.Add(this.mLabelCycleTime, 2, 1);
      this.mTableLayoutPanel.Controls.Add(this.mRadioButtonPeriodic, 2, 0);
      this.mTableLayoutPanel.Controls.Add(this.mRadioButtonManual, 0, 0);
      this.mTableLayoutPanel.Controls.Add(this.mLabelOnKey, 0, 1);
      this.mTableLayoutPanel.Controls.Add(this.mTextBoxKey, 0, 2);
      this.mTableLayoutPanel.Controls.Add(this.mNumericUpDownCycleTime, 2, 2);
      this.mTableLayoutPanel.Controls.Add(this.mTrackBarCycleTime, 2, 3);
      this.mTableLayoutPanel.Name = "mTableLayoutPanel";
      // 
      // mLabelCycleTime
      // 
      resources.ApplyResources(this.mLabelCycleTime, "mLabelCycleTime");
      this.mLabelCycleTime.Name = "mLabelCycleTime";
      // 
      // mRadioButtonPeriodic
      // 
      this.mRadioButtonPeriodic.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.mRadioButtonPeriodic, "mRadioButtonPeriodic");
      this.mRadioButtonPeriodic.Name = "mRadioButtonPeriodic";
      this.mRadioButtonPeriodic.UseVisualStyleBackColor = false;
      this.mRadioButtonPeriodic.CheckedChanged += new System.EventHandler(this.mRadioButtonPeriodic_CheckedChanged);
      // 
      // mRadioButtonManual
      // 
      this.mRadioButtonManual.BackColor = System.Drawing.SystemColors.Control;
      this.mRadioButtonManual.Checked = true;
      resources.ApplyResources(this.mRadioButtonManual, "mRadioButtonManual");
      this.mRadioButtonManual.Name = "mRadioButtonManual";
      this.mRadioButtonManual.TabStop = true;
      this.mRadioButtonManual.UseVisualStyleBackColor = false;
      this.mRadioButtonManual.CheckedChanged += new System.EventHandler(this.mRadioButtonManual_CheckedChanged);
      // 
      // mLabelOnKey
      // 
      resources.ApplyResources(this.mLabelOnKey, "mLabelOnKey");
      this.mLabelOnKey.Name = "mLabelOnKey";
      // 
      // mTextBoxKey
      // 
      this.mTextBoxKey.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.mTextBoxKey, "mTextBoxKey");
      this.mTextBoxKey.Name = "mTextBoxKey";
      this.mTextBoxKey.ReadOnly = true;
      this.mTextBoxKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mTextBoxKey_KeyDown);
      // 
      // mNumericUpDownCycleTime
      // 
      resources.ApplyResources(this.mNumericUpDownCycleTime, "mNumericUpDownCycleTime");
      this.mNumericUpDownCycleTime.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.mNumericUpDownCycleTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.mNumericUpDownCycleTime.Name = "mNumericUpDownCycleTime";
      this.mNumericUpDownCycleTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.mNumericUpDownCycleTime.ValueChanged += new System.EventHandler(this.mNumericUpDownCycleTime_ValueChanged);
      // 
      // mTrackBarCycleTime
      // 
      resources.ApplyResources(this.mTrackBarCycleTime, "mTrackBarCycleTime");
      this.mTrackBarCycleTime.Maximum = 1000;
      this.mTrackBarCycleTime.Minimum = 1;
      this.mTrackBarCycleTime.Name = "mTrackBarCycleTime";
      this.mTrackBarCycleTime.TickStyle = System.Windows.Forms.TickStyle.None;
      this.mTrackBarCycleTime.Value = 10;
      this.mTrackBarCycleTime.ValueChanged += new System.EventHandler(this.mTrackBarCycleTime_ValueChanged);
      // 
      // TriggerModeControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mTableLayoutPanel);
      this.Name = "TriggerModeControl";
      this.mTableLayoutPanel.ResumeLayout(false);
      this.mTableLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mNumericUpDownCycleTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mTrackBarCycleTime)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
    private System.Windows.Forms.RadioButton mRadioButtonPeriodic;
    private System.Windows.Forms.RadioButton mRadioButtonManual;
    private System.Windows.Forms.Label mLabelCycleTime;
    private System.Windows.Forms.Label mLabelOnKey;
    private System.Windows.Forms.TextBox mTextBoxKey;
    private System.Windows.Forms.NumericUpDown mNumericUpDownCycleTime;
    private System.Windows.Forms.TrackBar mTrackBarCycleTime;
  }
}
