namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
  partial class SettingsPageSlaveSpi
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageSlaveSpi));
      this.mTitledGroupTop = new Vector.Common.Forms.TitledGroup();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.mCbxChipSelect = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
      this.label8 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.mCbxMode = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.mCbxPhase = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
      this.mCbxPolarity = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
      this.mPnlErrorTooManyBits = new System.Windows.Forms.Panel();
      this.mImgError = new System.Windows.Forms.PictureBox();
      this.mLblError = new System.Windows.Forms.Label();
      this.mDecoderMaskEdit = new ZenraRo.SensorConfigurator.Source.UI.UserControls.SpiControls.DecoderMaskEditor();
      this.label7 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.mNumMaskLength = new System.Windows.Forms.NumericUpDown();
      this.mNumMaskValue = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.mTitledGroupSimulationSettings = new Vector.Common.Forms.TitledGroup();
      this.mCbxDecoderBehavior = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
      this.mNumDecoderPhaseMisoData = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.mTitledGroupComSettings = new Vector.Common.Forms.TitledGroup();
      this.mTitledGroupTop.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.mPnlErrorTooManyBits.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mImgError)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNumMaskLength)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNumMaskValue)).BeginInit();
      this.mTitledGroupSimulationSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mNumDecoderPhaseMisoData)).BeginInit();
      this.mTitledGroupComSettings.SuspendLayout();
      this.SuspendLayout();
      // 
      // mTitledGroupTop
      // 
      resources.ApplyResources(this.mTitledGroupTop, "mTitledGroupTop");
      this.mTitledGroupTop.AutoSizeGroup = true;
      this.mTitledGroupTop.BackColor = System.Drawing.SystemColors.Window;
      this.mTitledGroupTop.Controls.Add(this.tableLayoutPanel1);
      this.mTitledGroupTop.Image = null;
      this.mTitledGroupTop.Name = "mTitledGroupTop";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.mCbxChipSelect);
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.mCbxMode);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // mCbxChipSelect
      // 
      resources.ApplyResources(this.mCbxChipSelect, "mCbxChipSelect");
      this.mCbxChipSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mCbxChipSelect.FormattingEnabled = true;
      this.mCbxChipSelect.MaximumValue = ((long)(0));
      this.mCbxChipSelect.MinimumValue = ((long)(0));
      this.mCbxChipSelect.Name = "mCbxChipSelect";
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // mCbxMode
      // 
      resources.ApplyResources(this.mCbxMode, "mCbxMode");
      this.mCbxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mCbxMode.FormattingEnabled = true;
      this.mCbxMode.MaximumValue = ((long)(0));
      this.mCbxMode.MinimumValue = ((long)(0));
      this.mCbxMode.Name = "mCbxMode";
      // 
      // groupBox2
      // 
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Controls.Add(this.label5);
      this.groupBox2.Controls.Add(this.label6);
      this.groupBox2.Controls.Add(this.mCbxPhase);
      this.groupBox2.Controls.Add(this.mCbxPolarity);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // mCbxPhase
      // 
      resources.ApplyResources(this.mCbxPhase, "mCbxPhase");
      this.mCbxPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mCbxPhase.FormattingEnabled = true;
      this.mCbxPhase.MaximumValue = ((long)(0));
      this.mCbxPhase.MinimumValue = ((long)(0));
      this.mCbxPhase.Name = "mCbxPhase";
      // 
      // mCbxPolarity
      // 
      resources.ApplyResources(this.mCbxPolarity, "mCbxPolarity");
      this.mCbxPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mCbxPolarity.FormattingEnabled = true;
      this.mCbxPolarity.MaximumValue = ((long)(0));
      this.mCbxPolarity.MinimumValue = ((long)(0));
      this.mCbxPolarity.Name = "mCbxPolarity";
      // 
      // mPnlErrorTooManyBits
      // 
      resources.ApplyResources(this.mPnlErrorTooManyBits, "mPnlErrorTooManyBits");
      this.mPnlErrorTooManyBits.Controls.Add(this.mImgError);
      this.mPnlErrorTooManyBits.Controls.Add(this.mLblError);
      this.mPnlErrorTooManyBits.Name = "mPnlErrorTooManyBits";
      // 
      // mImgError
      // 
      resources.ApplyResources(this.mImgError, "mImgError");
      this.mImgError.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.Error;
      this.mImgError.Name = "mImgError";
      this.mImgError.TabStop = false;
      // 
      // mLblError
      // 
      resources.ApplyResources(this.mLblError, "mLblError");
      this.mLblError.Name = "mLblError";
      // 
      // mDecoderMaskEdit
      // 
      resources.ApplyResources(this.mDecoderMaskEdit, "mDecoderMaskEdit");
      this.mDecoderMaskEdit.BackColor = System.Drawing.SystemColors.Window;
      this.mDecoderMaskEdit.BitCount = 16;
      this.mDecoderMaskEdit.Name = "mDecoderMaskEdit";
      this.mDecoderMaskEdit.Value = 0;
      this.mDecoderMaskEdit.OnValueChanged += new Source.UI.UserControls.SpiControls.DecoderMaskEditor.OnValueChangedHandler(this.OnDecoderMaskEditOnValueChanged);
      this.mDecoderMaskEdit.OnValidationFinished += new System.Action<bool>(this.OnDecoderMaskEditOnValidated);
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // mNumMaskLength
      // 
      resources.ApplyResources(this.mNumMaskLength, "mNumMaskLength");
      this.mNumMaskLength.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
      this.mNumMaskLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.mNumMaskLength.Name = "mNumMaskLength";
      this.mNumMaskLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // mNumMaskValue
      // 
      resources.ApplyResources(this.mNumMaskValue, "mNumMaskValue");
      this.mNumMaskValue.Hexadecimal = true;
      this.mNumMaskValue.HexDigitCount = 4;
      this.mNumMaskValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
      this.mNumMaskValue.Name = "mNumMaskValue";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // mTitledGroupSimulationSettings
      // 
      resources.ApplyResources(this.mTitledGroupSimulationSettings, "mTitledGroupSimulationSettings");
      this.mTitledGroupSimulationSettings.AutoSizeGroup = true;
      this.mTitledGroupSimulationSettings.BackColor = System.Drawing.SystemColors.Window;
      this.mTitledGroupSimulationSettings.Controls.Add(this.mCbxDecoderBehavior);
      this.mTitledGroupSimulationSettings.Controls.Add(this.mNumDecoderPhaseMisoData);
      this.mTitledGroupSimulationSettings.Controls.Add(this.label4);
      this.mTitledGroupSimulationSettings.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
      this.mTitledGroupSimulationSettings.Name = "mTitledGroupSimulationSettings";
      // 
      // mCbxDecoderBehavior
      // 
      resources.ApplyResources(this.mCbxDecoderBehavior, "mCbxDecoderBehavior");
      this.mCbxDecoderBehavior.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mCbxDecoderBehavior.FormattingEnabled = true;
      this.mCbxDecoderBehavior.MaximumValue = ((long)(0));
      this.mCbxDecoderBehavior.MinimumValue = ((long)(0));
      this.mCbxDecoderBehavior.Name = "mCbxDecoderBehavior";
      // 
      // mNumDecoderPhaseMisoData
      // 
      resources.ApplyResources(this.mNumDecoderPhaseMisoData, "mNumDecoderPhaseMisoData");
      this.mNumDecoderPhaseMisoData.Hexadecimal = true;
      this.mNumDecoderPhaseMisoData.HexDigitCount = 4;
      this.mNumDecoderPhaseMisoData.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
      this.mNumDecoderPhaseMisoData.Name = "mNumDecoderPhaseMisoData";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // mTitledGroupComSettings
      // 
      resources.ApplyResources(this.mTitledGroupComSettings, "mTitledGroupComSettings");
      this.mTitledGroupComSettings.AutoSizeGroup = true;
      this.mTitledGroupComSettings.BackColor = System.Drawing.SystemColors.Window;
      this.mTitledGroupComSettings.Controls.Add(this.mPnlErrorTooManyBits);
      this.mTitledGroupComSettings.Controls.Add(this.mDecoderMaskEdit);
      this.mTitledGroupComSettings.Controls.Add(this.label2);
      this.mTitledGroupComSettings.Controls.Add(this.label7);
      this.mTitledGroupComSettings.Controls.Add(this.label1);
      this.mTitledGroupComSettings.Controls.Add(this.mNumMaskValue);
      this.mTitledGroupComSettings.Controls.Add(this.mNumMaskLength);
      this.mTitledGroupComSettings.Image = null;
      this.mTitledGroupComSettings.Name = "mTitledGroupComSettings";
      // 
      // SettingsPageSlaveSpi
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.mTitledGroupSimulationSettings);
      this.Controls.Add(this.mTitledGroupComSettings);
      this.Controls.Add(this.mTitledGroupTop);
      this.Name = "SettingsPageSlaveSpi";
      this.mTitledGroupTop.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.mPnlErrorTooManyBits.ResumeLayout(false);
      this.mPnlErrorTooManyBits.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mImgError)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNumMaskLength)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNumMaskValue)).EndInit();
      this.mTitledGroupSimulationSettings.ResumeLayout(false);
      this.mTitledGroupSimulationSettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mNumDecoderPhaseMisoData)).EndInit();
      this.mTitledGroupComSettings.ResumeLayout(false);
      this.mTitledGroupComSettings.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private Vector.Common.Forms.TitledGroup mTitledGroupTop;
    private UI.UserControls.BetterComboBox mCbxPolarity;
    private UI.UserControls.BetterComboBox mCbxPhase;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label1;
    private Source.UI.UserControls.HexNumericUpDown mNumMaskValue;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown mNumMaskLength;
    private Vector.Common.Forms.TitledGroup mTitledGroupSimulationSettings;
    private System.Windows.Forms.Label label4;
    private Source.UI.UserControls.HexNumericUpDown mNumDecoderPhaseMisoData;
    private System.Windows.Forms.Label label7;
    private UserControls.SpiControls.DecoderMaskEditor mDecoderMaskEdit;
    private System.Windows.Forms.Panel mPnlErrorTooManyBits;
    private System.Windows.Forms.Label mLblError;
    private System.Windows.Forms.PictureBox mImgError;
    private System.Windows.Forms.Label label3;
    private UI.UserControls.BetterComboBox mCbxMode;
    private Vector.Common.Forms.TitledGroup mTitledGroupComSettings;
    private Source.UI.UserControls.BetterComboBox mCbxDecoderBehavior;
    private Source.UI.UserControls.BetterComboBox mCbxChipSelect;
    private System.Windows.Forms.Label label8;
  }
}
