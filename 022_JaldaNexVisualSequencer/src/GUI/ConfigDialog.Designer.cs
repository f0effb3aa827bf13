using JaldaNex.VisualSequencerServices;
using JaldaNex.VisualSequencer.Properties;
using System.Windows.Forms;
namespace JaldaNex.VisualSequencer.GUI
{
  partial class ConfigDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private GroupBox mGroupBoxCommandLogging;
    private GroupBox mGroupBoxOtherOptions;
    private Button mButtonSelectLogFile;
    private TextBox mTextBoxLogFile;
    private Button mButtonCancel;
    private Button mButtonOK;
    private CheckBox mCheckBoxLogToFile;
    private CheckBox mCheckBoxLogToWrite;
    private CheckBox mCheckBoxLogTimeStamp;
    private Button mButtonHelp;
    private GroupBox mGroupBoxCommandConfiguration;
    private TextBox mTextBoxWaitForKey;
    private Label mLabelWaitForKey1;
    private RadioButton mRadioButtonNoIL;
    private RadioButton mRadioButtonUseIL;
    private TextBox mTextBoxColumnSeparator;
    private Label mLabelColumnSeparator;
    private TextBox mTextBoxDecimalSymbol;
    private Label mLabelDecimalSymbol;
    private TextBox mTextBoxDecimalPlaces;
    private Label mLabelDecimalPlaces;
    private ComboBox mComboBoxNameDisplay;
    private Label label4;
    private CheckBox mCheckBoxCheckOutputFailedOnly;
    private Label mLabelCheckOutputFailedOnly;
    private Label mLabelWaitForKey2;
    private ComboBox mComboBoxExecMode;
    private Label mLabelExecMode;
    private Label mLabelSignalLayer;
    private TableLayoutPanel mTableLayoutPanelOtherOptions;
    private TableLayoutPanel mTableLayoutPanelCommandConfiguration;
    private TableLayoutPanel mTableLayoutPanelCommandLogging;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDialog));
      this.mGroupBoxCommandLogging = new System.Windows.Forms.GroupBox();
      this.mTableLayoutPanelCommandLogging = new System.Windows.Forms.TableLayoutPanel();
      this.mComboBoxNameDisplay = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.mTextBoxDecimalPlaces = new System.Windows.Forms.TextBox();
      this.mLabelDecimalPlaces = new System.Windows.Forms.Label();
      this.mTextBoxDecimalSymbol = new System.Windows.Forms.TextBox();
      this.mLabelDecimalSymbol = new System.Windows.Forms.Label();
      this.mTextBoxColumnSeparator = new System.Windows.Forms.TextBox();
      this.mLabelColumnSeparator = new System.Windows.Forms.Label();
      this.mCheckBoxLogTimeStamp = new System.Windows.Forms.CheckBox();
      this.mCheckBoxLogToFile = new System.Windows.Forms.CheckBox();
      this.mCheckBoxLogToWrite = new System.Windows.Forms.CheckBox();
      this.mButtonSelectLogFile = new System.Windows.Forms.Button();
      this.mTextBoxLogFile = new System.Windows.Forms.TextBox();
      this.mGroupBoxOtherOptions = new System.Windows.Forms.GroupBox();
      this.mTableLayoutPanelOtherOptions = new System.Windows.Forms.TableLayoutPanel();
      this.mLabelSignalLayer = new System.Windows.Forms.Label();
      this.mComboBoxExecMode = new System.Windows.Forms.ComboBox();
      this.mLabelExecMode = new System.Windows.Forms.Label();
      this.mRadioButtonNoIL = new System.Windows.Forms.RadioButton();
      this.mRadioButtonUseIL = new System.Windows.Forms.RadioButton();
      this.mButtonCancel = new System.Windows.Forms.Button();
      this.mButtonOK = new System.Windows.Forms.Button();
      this.mButtonHelp = new System.Windows.Forms.Button();
      this.mGroupBoxCommandConfiguration = new System.Windows.Forms.GroupBox();
      this.mTableLayoutPanelCommandConfiguration = new System.Windows.Forms.TableLayoutPanel();
      this.mLabelWaitForKey2 = new System.Windows.Forms.Label();
      this.mLabelCheckOutputFailedOnly = new System.Windows.Forms.Label();
      this.mCheckBoxCheckOutputFailedOnly = new System.Windows.Forms.CheckBox();
      this.mLabelWaitForKey1 = new System.Windows.Forms.Label();
      this.mTextBoxWaitForKey = new System.Windows.Forms.TextBox();
      this.mGroupBoxCommandLogging.SuspendLayout();
      this.mTableLayoutPanelCommandLogging.SuspendLayout();
      this.mGroupBoxOtherOptions.SuspendLayout();
      this.mTableLayoutPanelOtherOptions.SuspendLayout();
      this.mGroupBoxCommandConfiguration.SuspendLayout();
      this.mTableLayoutPanelCommandConfiguration.SuspendLayout();
      this.SuspendLayout();
      // 
      // mGroupBoxCommandLogging
      // 
      resources.ApplyResources(this.mGroupBoxCommandLogging, "mGroupBoxCommandLogging");
      this.mGroupBoxCommandLogging.Controls.Add(this.mTableLayoutPanelCommandLogging);
      this.mGroupBoxCommandLogging.Name = "mGroupBoxCommandLogging";
      this.mGroupBoxCommandLogging.TabStop = false;
      // 
      // mTableLayoutPanelCommandLogging
      // 
      resources.ApplyResources(this.mTableLayoutPanelCommandLogging, "mTableLayoutPanelCommandLogging");
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mButtonSelectLogFile, 4, 1);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mComboBoxNameDisplay, 1, 5);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mTextBoxLogFile, 1, 1);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.label4, 0, 5);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mCheckBoxLogToWrite, 0, 0);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mCheckBoxLogToFile, 0, 1);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mLabelDecimalPlaces, 2, 3);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mLabelColumnSeparator, 0, 2);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mTextBoxDecimalSymbol, 1, 3);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mTextBoxColumnSeparator, 1, 2);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mLabelDecimalSymbol, 0, 3);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mCheckBoxLogTimeStamp, 0, 4);
      this.mTableLayoutPanelCommandLogging.Controls.Add(this.mTextBoxDecimalPlaces, 3, 3);
      this.mTableLayoutPanelCommandLogging.Name = "mTableLayoutPanelCommandLogging";
      // 
      // mComboBoxNameDisplay
      // 
      resources.ApplyResources(this.mComboBoxNameDisplay, "mComboBoxNameDisplay");
      this.mTableLayoutPanelCommandLogging.SetColumnSpan(this.mComboBoxNameDisplay, 2);
      this.mComboBoxNameDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mComboBoxNameDisplay.FormattingEnabled = true;
      this.mComboBoxNameDisplay.Name = "mComboBoxNameDisplay";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // mTextBoxDecimalPlaces
      // 
      resources.ApplyResources(this.mTextBoxDecimalPlaces, "mTextBoxDecimalPlaces");
      this.mTextBoxDecimalPlaces.Name = "mTextBoxDecimalPlaces";
      this.mTextBoxDecimalPlaces.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxDecimalPlaces_Validating);
      this.mTextBoxDecimalPlaces.Validated += new System.EventHandler(this.TextBoxDecimalPlaces_Validated);
      // 
      // mLabelDecimalPlaces
      // 
      resources.ApplyResources(this.mLabelDecimalPlaces, "mLabelDecimalPlaces");
      this.mLabelDecimalPlaces.Name = "mLabelDecimalPlaces";
      // 
      // mTextBoxDecimalSymbol
      // 
      resources.ApplyResources(this.mTextBoxDecimalSymbol, "mTextBoxDecimalSymbol");
      this.mTextBoxDecimalSymbol.Name = "mTextBoxDecimalSymbol";
      this.mTextBoxDecimalSymbol.Validating += new System.ComponentModel.CancelEventHandler(this.LogFileSymbols_Validating);
      this.mTextBoxDecimalSymbol.Validated += new System.EventHandler(this.LogFileSymbols_Validated);
      // 
      // mLabelDecimalSymbol
      // 
      resources.ApplyResources(this.mLabelDecimalSymbol, "mLabelDecimalSymbol");
      this.mLabelDecimalSymbol.Name = "mLabelDecimalSymbol";
      // 
      // mTextBoxColumnSeparator
      // 
      resources.ApplyResources(this.mTextBoxColumnSeparator, "mTextBoxColumnSeparator");
      this.mTextBoxColumnSeparator.Name = "mTextBoxColumnSeparator";
      this.mTextBoxColumnSeparator.Validating += new System.ComponentModel.CancelEventHandler(this.LogFileSymbols_Validating);
      this.mTextBoxColumnSeparator.Validated += new System.EventHandler(this.LogFileSymbols_Validated);
      // 
      // mLabelColumnSeparator
      // 
      resources.ApplyResources(this.mLabelColumnSeparator, "mLabelColumnSeparator");
      this.mLabelColumnSeparator.Name = "mLabelColumnSeparator";
      // 
      // mCheckBoxLogTimeStamp
      // 
      resources.ApplyResources(this.mCheckBoxLogTimeStamp, "mCheckBoxLogTimeStamp");
      this.mTableLayoutPanelCommandLogging.SetColumnSpan(this.mCheckBoxLogTimeStamp, 2);
      this.mCheckBoxLogTimeStamp.Name = "mCheckBoxLogTimeStamp";
      this.mCheckBoxLogTimeStamp.UseVisualStyleBackColor = true;
      // 
      // mCheckBoxLogToFile
      // 
      resources.ApplyResources(this.mCheckBoxLogToFile, "mCheckBoxLogToFile");
      this.mCheckBoxLogToFile.Name = "mCheckBoxLogToFile";
      this.mCheckBoxLogToFile.UseVisualStyleBackColor = true;
      this.mCheckBoxLogToFile.CheckedChanged += new System.EventHandler(this.CheckBoxLogToFile_CheckedChanged);
      // 
      // mCheckBoxLogToWrite
      // 
      resources.ApplyResources(this.mCheckBoxLogToWrite, "mCheckBoxLogToWrite");
      this.mCheckBoxLogToWrite.Name = "mCheckBoxLogToWrite";
      this.mCheckBoxLogToWrite.UseVisualStyleBackColor = true;
      // 
      // mButtonSelectLogFile
      // 
      resources.ApplyResources(this.mButtonSelectLogFile, "mButtonSelectLogFile");
      this.mButtonSelectLogFile.Name = "mButtonSelectLogFile";
      this.mButtonSelectLogFile.UseVisualStyleBackColor = true;
      this.mButtonSelectLogFile.Click += new System.EventHandler(this.ButtonSelectLogFile_Click);
      // 
      // mTextBoxLogFile
      // 
      resources.ApplyResources(this.mTextBoxLogFile, "mTextBoxLogFile");
      this.mTableLayoutPanelCommandLogging.SetColumnSpan(this.mTextBoxLogFile, 3);
      this.mTextBoxLogFile.Name = "mTextBoxLogFile";
      this.mTextBoxLogFile.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxLogFile_Validating);
      this.mTextBoxLogFile.Validated += new System.EventHandler(this.TextBoxLogFile_Validated);
      // 
      // mGroupBoxOtherOptions
      // 
      this.mGroupBoxOtherOptions.Controls.Add(this.mTableLayoutPanelOtherOptions);
      resources.ApplyResources(this.mGroupBoxOtherOptions, "mGroupBoxOtherOptions");
      this.mGroupBoxOtherOptions.Name = "mGroupBoxOtherOptions";
      this.mGroupBoxOtherOptions.TabStop = false;
      // 
      // mTableLayoutPanelOtherOptions
      // 
      resources.ApplyResources(this.mTableLayoutPanelOtherOptions, "mTableLayoutPanelOtherOptions");
      this.mTableLayoutPanelOtherOptions.Controls.Add(this.mLabelExecMode, 0, 0);
      this.mTableLayoutPanelOtherOptions.Controls.Add(this.mRadioButtonNoIL, 0, 3);
      this.mTableLayoutPanelOtherOptions.Controls.Add(this.mLabelSignalLayer, 0, 1);
      this.mTableLayoutPanelOtherOptions.Controls.Add(this.mRadioButtonUseIL, 0, 2);
      this.mTableLayoutPanelOtherOptions.Controls.Add(this.mComboBoxExecMode, 1, 0);
      this.mTableLayoutPanelOtherOptions.Name = "mTableLayoutPanelOtherOptions";
      // 
      // mLabelSignalLayer
      // 
      resources.ApplyResources(this.mLabelSignalLayer, "mLabelSignalLayer");
      this.mTableLayoutPanelOtherOptions.SetColumnSpan(this.mLabelSignalLayer, 2);
      this.mLabelSignalLayer.Name = "mLabelSignalLayer";
      // 
      // mComboBoxExecMode
      // 
      resources.ApplyResources(this.mComboBoxExecMode, "mComboBoxExecMode");
      this.mComboBoxExecMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mComboBoxExecMode.FormattingEnabled = true;
      this.mComboBoxExecMode.Name = "mComboBoxExecMode";
      this.mComboBoxExecMode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxExecMode_SelectedIndexChanged);
      // 
      // mLabelExecMode
      // 
      resources.ApplyResources(this.mLabelExecMode, "mLabelExecMode");
      this.mLabelExecMode.Name = "mLabelExecMode";
      // 
      // mRadioButtonNoIL
      // 
      resources.ApplyResources(this.mRadioButtonNoIL, "mRadioButtonNoIL");
      this.mTableLayoutPanelOtherOptions.SetColumnSpan(this.mRadioButtonNoIL, 2);
      this.mRadioButtonNoIL.Name = "mRadioButtonNoIL";
      this.mRadioButtonNoIL.TabStop = true;
      this.mRadioButtonNoIL.UseVisualStyleBackColor = true;
      // 
      // mRadioButtonUseIL
      // 
      resources.ApplyResources(this.mRadioButtonUseIL, "mRadioButtonUseIL");
      this.mTableLayoutPanelOtherOptions.SetColumnSpan(this.mRadioButtonUseIL, 2);
      this.mRadioButtonUseIL.Name = "mRadioButtonUseIL";
      this.mRadioButtonUseIL.TabStop = true;
      this.mRadioButtonUseIL.UseVisualStyleBackColor = true;
      // 
      // mButtonCancel
      // 
      resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
      this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mButtonCancel.Name = "mButtonCancel";
      this.mButtonCancel.UseVisualStyleBackColor = true;
      // 
      // mButtonOK
      // 
      resources.ApplyResources(this.mButtonOK, "mButtonOK");
      this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mButtonOK.Name = "mButtonOK";
      this.mButtonOK.UseVisualStyleBackColor = true;
      this.mButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
      // 
      // mButtonHelp
      // 
      resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
      this.mButtonHelp.Name = "mButtonHelp";
      this.mButtonHelp.UseVisualStyleBackColor = true;
      this.mButtonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
      // 
      // mGroupBoxCommandConfiguration
      // 
      resources.ApplyResources(this.mGroupBoxCommandConfiguration, "mGroupBoxCommandConfiguration");
      this.mGroupBoxCommandConfiguration.Controls.Add(this.mTableLayoutPanelCommandConfiguration);
      this.mGroupBoxCommandConfiguration.Name = "mGroupBoxCommandConfiguration";
      this.mGroupBoxCommandConfiguration.TabStop = false;
      // 
      // mTableLayoutPanelCommandConfiguration
      // 
      resources.ApplyResources(this.mTableLayoutPanelCommandConfiguration, "mTableLayoutPanelCommandConfiguration");
      this.mTableLayoutPanelCommandConfiguration.Controls.Add(this.mLabelWaitForKey1, 0, 0);
      this.mTableLayoutPanelCommandConfiguration.Controls.Add(this.mTextBoxWaitForKey, 2, 0);
      this.mTableLayoutPanelCommandConfiguration.Controls.Add(this.mCheckBoxCheckOutputFailedOnly, 1, 1);
      this.mTableLayoutPanelCommandConfiguration.Controls.Add(this.mLabelWaitForKey2, 1, 0);
      this.mTableLayoutPanelCommandConfiguration.Controls.Add(this.mLabelCheckOutputFailedOnly, 0, 1);
      this.mTableLayoutPanelCommandConfiguration.Name = "mTableLayoutPanelCommandConfiguration";
      // 
      // mLabelWaitForKey2
      // 
      resources.ApplyResources(this.mLabelWaitForKey2, "mLabelWaitForKey2");
      this.mLabelWaitForKey2.Name = "mLabelWaitForKey2";
      // 
      // mLabelCheckOutputFailedOnly
      // 
      resources.ApplyResources(this.mLabelCheckOutputFailedOnly, "mLabelCheckOutputFailedOnly");
      this.mLabelCheckOutputFailedOnly.Name = "mLabelCheckOutputFailedOnly";
      // 
      // mCheckBoxCheckOutputFailedOnly
      // 
      resources.ApplyResources(this.mCheckBoxCheckOutputFailedOnly, "mCheckBoxCheckOutputFailedOnly");
      this.mCheckBoxCheckOutputFailedOnly.Name = "mCheckBoxCheckOutputFailedOnly";
      this.mCheckBoxCheckOutputFailedOnly.UseVisualStyleBackColor = true;
      // 
      // mLabelWaitForKey1
      // 
      resources.ApplyResources(this.mLabelWaitForKey1, "mLabelWaitForKey1");
      this.mLabelWaitForKey1.Name = "mLabelWaitForKey1";
      // 
      // mTextBoxWaitForKey
      // 
      resources.ApplyResources(this.mTextBoxWaitForKey, "mTextBoxWaitForKey");
      this.mTextBoxWaitForKey.Name = "mTextBoxWaitForKey";
      this.mTextBoxWaitForKey.TextChanged += new System.EventHandler(this.TextBoxWaitForKey_TextChanged);
      this.mTextBoxWaitForKey.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxWaitForKey_Validating);
      this.mTextBoxWaitForKey.Validated += new System.EventHandler(this.TextBoxWaitForKey_Validated);
      // 
      // ConfigDialog
      // 
      this.AcceptButton = this.mButtonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.CancelButton = this.mButtonCancel;
      this.Controls.Add(this.mGroupBoxCommandConfiguration);
      this.Controls.Add(this.mButtonHelp);
      this.Controls.Add(this.mButtonOK);
      this.Controls.Add(this.mButtonCancel);
      this.Controls.Add(this.mGroupBoxOtherOptions);
      this.Controls.Add(this.mGroupBoxCommandLogging);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ConfigDialog";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
      this.mGroupBoxCommandLogging.ResumeLayout(false);
      this.mTableLayoutPanelCommandLogging.ResumeLayout(false);
      this.mTableLayoutPanelCommandLogging.PerformLayout();
      this.mGroupBoxOtherOptions.ResumeLayout(false);
      this.mTableLayoutPanelOtherOptions.ResumeLayout(false);
      this.mTableLayoutPanelOtherOptions.PerformLayout();
      this.mGroupBoxCommandConfiguration.ResumeLayout(false);
      this.mTableLayoutPanelCommandConfiguration.ResumeLayout(false);
      this.mTableLayoutPanelCommandConfiguration.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
