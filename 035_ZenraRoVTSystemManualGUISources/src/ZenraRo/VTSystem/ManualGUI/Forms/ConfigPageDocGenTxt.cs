/*
 * Edits the plain text document generation settings: encoding, newline style, indentation and
 * whether connectors are included. The constructor fills the three lists from localized strings
 * and then selects the stored indices, so the item order here must stay in step with the stored
 * settings. SavePageData copies the indices and the checkbox back to the settings store, but only
 * once OnViewOpening has marked the page as opened.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using Vector.Common.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
  public class ConfigPageDocGenTxt : ConfigurationPageView, IConfigurationPageController
  {
    /// <summary>
    /// Set by OnViewOpening; until then SavePageData writes nothing and returns false.
    /// </summary>
    private bool mWasOpened;
    private System.ComponentModel.IContainer components;
    private TitledGroup titledGroup1;
    private ComboBox cbxEncoding;
    private Label lblNewline;
    private Label lblEncoding;
    private ComboBox cbxIndentation;
    private Label lblIndentation;
    private ComboBox cbxNewline;
    private TitledGroup titledGroup2;
    private CheckBox chxIncludeLabels;

    public ConfigPageDocGenTxt()
    {
      this.InitializeComponent();

      // Item order defines the index saved to settings, and Default is index 0 both here and in
      // the newline list.
      this.cbxEncoding.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.Default);
      this.cbxEncoding.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.EncodingUTF8);
      this.cbxEncoding.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.EncodingUTF16);
      this.cbxEncoding.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.EncodingUnicode);
      
      this.cbxNewline.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.Default);
      this.cbxNewline.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.NewlineCarriageReturn);
      this.cbxNewline.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.NewlineLineFeed);

      this.cbxIndentation.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.IndentationTabs);
      this.cbxIndentation.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.IndentationTwoSpaces);
      this.cbxIndentation.Items.Add(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen.IndentationFourSpaces);

      // ComboBox rejects an index beyond its item count, so these assignments must run after the
      // lists are filled, with stored values no higher than 3 for encoding and 2 for the other two
      // lists.
      this.cbxEncoding.SelectedIndex = AppSettingsProvider.Instance.DocGenTxtEncodingIndex;

      this.chxIncludeLabels.Checked = AppSettingsProvider.Instance.DocGenTxtIncludeConnectors;
      
      this.cbxIndentation.SelectedIndex = AppSettingsProvider.Instance.DocGenTxtIndentIndex;
     
      this.cbxNewline.SelectedIndex = AppSettingsProvider.Instance.DocGenTxtNewlineIndex;
    }

    #region IConfigurationPageController Members

    public uint PageID
    {
      get
      {
        return 3;
      }
    }

    public uint HelpID
    {
      get
      {
        return 0;
      }
    }

    public bool SavePageData()
    {
      // Returns false and leaves the settings unchanged if the page was never shown.
      if (!this.mWasOpened)
        return false;

      // Indices are saved rather than texts, so reordering a list would change the meaning of
      // values already stored.
      AppSettingsProvider.Instance.DocGenTxtEncodingIndex = this.cbxEncoding.SelectedIndex;

      AppSettingsProvider.Instance.DocGenTxtIncludeConnectors = this.chxIncludeLabels.Checked;

      AppSettingsProvider.Instance.DocGenTxtIndentIndex = this.cbxIndentation.SelectedIndex;

      AppSettingsProvider.Instance.DocGenTxtNewlineIndex = this.cbxNewline.SelectedIndex;

      return true;
    }

    public virtual void CancelPageData()
    {
    }

    #endregion

    #region IConfigurationPageView Members

    public System.Windows.Forms.Control ConfigurationPageView
    {
      get
      {
        return this;
      }
    }

    public void OnViewOpening()
    {
      // Only this call enables SavePageData; the cancel and close handlers keep nothing of their
      // own.
      this.mWasOpened = true;
    }

    public void OnViewOpened()
    {
    }

    public bool OnViewClosing(DialogResult closingReason)
    {
      return true;
    }

    public void OnViewClosed()
    {
    }

    #endregion



    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes designer components only on an explicit dispose, then lets the base class release
      // the control.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary> 
    /// Required method for designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigPageDocGenTxt));
      titledGroup1 = new Vector.Common.Forms.TitledGroup();
      cbxEncoding = new System.Windows.Forms.ComboBox();
      lblNewline = new System.Windows.Forms.Label();
      lblEncoding = new System.Windows.Forms.Label();
      cbxIndentation = new System.Windows.Forms.ComboBox();
      lblIndentation = new System.Windows.Forms.Label();
      cbxNewline = new System.Windows.Forms.ComboBox();
      titledGroup2 = new Vector.Common.Forms.TitledGroup();
      chxIncludeLabels = new System.Windows.Forms.CheckBox();
      titledGroup1.SuspendLayout();
      titledGroup2.SuspendLayout();
      SuspendLayout();
      // 
      // titledGroup1
      // 
      resources.ApplyResources(titledGroup1, "titledGroup1");
      titledGroup1.AllowDrop = true;
      titledGroup1.BackColor = System.Drawing.SystemColors.Window;
      titledGroup1.Controls.Add(cbxEncoding);
      titledGroup1.Controls.Add(lblNewline);
      titledGroup1.Controls.Add(lblEncoding);
      titledGroup1.Controls.Add(cbxIndentation);
      titledGroup1.Controls.Add(lblIndentation);
      titledGroup1.Controls.Add(cbxNewline);
      titledGroup1.Image = null;
      titledGroup1.Name = "titledGroup1";
      // 
      // cbxEncoding
      // 
      resources.ApplyResources(cbxEncoding, "cbxEncoding");
      cbxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cbxEncoding.FormattingEnabled = true;
      cbxEncoding.Name = "cbxEncoding";
      // 
      // lblNewline
      // 
      resources.ApplyResources(lblNewline, "lblNewline");
      lblNewline.Name = "lblNewline";
      // 
      // lblEncoding
      // 
      resources.ApplyResources(lblEncoding, "lblEncoding");
      lblEncoding.Name = "lblEncoding";
      // 
      // cbxIndentation
      // 
      resources.ApplyResources(cbxIndentation, "cbxIndentation");
      cbxIndentation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cbxIndentation.FormattingEnabled = true;
      cbxIndentation.Name = "cbxIndentation";
      // 
      // lblIndentation
      // 
      resources.ApplyResources(lblIndentation, "lblIndentation");
      lblIndentation.Name = "lblIndentation";
      // 
      // cbxNewline
      // 
      resources.ApplyResources(cbxNewline, "cbxNewline");
      cbxNewline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cbxNewline.FormattingEnabled = true;
      cbxNewline.Name = "cbxNewline";
      // 
      // titledGroup2
      // 
      resources.ApplyResources(titledGroup2, "titledGroup2");
      titledGroup2.AllowDrop = true;
      titledGroup2.BackColor = System.Drawing.SystemColors.Window;
      titledGroup2.Controls.Add(chxIncludeLabels);
      titledGroup2.Image = null;
      titledGroup2.Name = "titledGroup2";
      // 
      // chxIncludeLabels
      // 
      resources.ApplyResources(chxIncludeLabels, "chxIncludeLabels");
      chxIncludeLabels.Name = "chxIncludeLabels";
      chxIncludeLabels.UseVisualStyleBackColor = true;
      // 
      // ConfigPageDocGenTxt
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      BackColor = System.Drawing.SystemColors.Window;
      Controls.Add(titledGroup2);
      Controls.Add(titledGroup1);
      Name = "ConfigPageDocGenTxt";
      titledGroup1.ResumeLayout(false);
      titledGroup1.PerformLayout();
      titledGroup2.ResumeLayout(false);
      titledGroup2.PerformLayout();
      ResumeLayout(false);
      PerformLayout();

    }

    #endregion
  }
}
