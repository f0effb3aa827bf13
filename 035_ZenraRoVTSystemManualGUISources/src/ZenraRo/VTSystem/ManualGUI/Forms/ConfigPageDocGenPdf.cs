/*
 * Edits the PDF document generation settings: a paper preset, a display unit, a border and two
 * content flags. Paper width, height and border are held in centimetres and converted to and from
 * the chosen unit whenever the boxes are refreshed. Unit or preset changes update the stored size,
 * and UpdateGUI then rewrites the boxes. Edits in the boxes flow back through
 * StoreCurrentSettings, and mUpdating keeps the two directions apart. Values reach the settings
 * store only through SavePageData, once OnViewOpening has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using Vector.Common.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
  public class ConfigPageDocGenPdf : ConfigurationPageView, IConfigurationPageController
  {
    /// <summary>
    /// Named paper size in centimetres; the constructor takes height before width, and the preset
    /// list passes them in that order.
    /// </summary>
    private class PaperStandard
    {
      public readonly double HeightInCm;
      public readonly string Name;
      public readonly double WidthInCm;

      public PaperStandard(string name, double h, double w)
      {
        this.Name = name;
        this.WidthInCm = w;
        this.HeightInCm = h;
      }
    }

    private readonly List<PaperStandard> mPaperStandards;
    /// <summary>
    /// Set while UpdateGUI writes the boxes, so that their change events do not read half-updated
    /// values back.
    /// </summary>
    private bool mUpdating;
    private double mBorderWidth = 1;
    private bool mWasOpened;
    /// <summary>
    /// Centimetres per displayed unit; the border, height and width fields are kept in cm and
    /// divided by this for display.
    /// </summary>
    private double mFactorToCm = 1;
    private double mPaperHeight = 1;
    private double mPaperWidth = 1;
    private System.ComponentModel.IContainer components;
    private TitledGroup titledGroup1;
    private Label lblPhysUnit2;
    private NumericUpDown numBorder;
    private Label label3;
    private Label label1;
    private ComboBox cbxPresets;
    private Label lblPhysUnit1;
    private NumericUpDown numPhysWidth;
    private Label label10;
    private ComboBox cbxPhysUnit;
    private Label label9;
    private NumericUpDown numPhysHeight;
    private TitledGroup titledGroup2;
    private CheckBox chkHeaders;
    private CheckBox chkDetailed;

    public ConfigPageDocGenPdf()
    {
      this.InitializeComponent();
      this.mPaperStandards = new List<PaperStandard>
        {
          new PaperStandard("ISO A1", 84.1, 59.4),
          new PaperStandard("ISO A2", 59.4, 42.0),
          new PaperStandard("ISO A3", 42.0, 29.7),
          new PaperStandard("ISO A4", 29.7, 21.0),
          new PaperStandard("ISO A5", 21.0, 14.8),
          new PaperStandard("ISO A6", 14.8, 10.5),
          new PaperStandard("Letter", 27.9, 21.6),
          new PaperStandard("Legal", 35.6, 21.6),
          new PaperStandard("Junior Legal", 20.3, 12.7),
          new PaperStandard("Ledger / Tabloid", 43.2, 27.9)
        };
      foreach (var ps in this.mPaperStandards)
        this.cbxPresets.Items.Add(ps.Name);

      // The unit is selected before the preset so that the conversion factor is in place when the
      // preset handler refreshes the boxes.
      this.cbxPhysUnit.SelectedIndex = AppSettingsProvider.Instance.DocGenPDFUnitIndex;

      this.cbxPresets.SelectedIndex = AppSettingsProvider.Instance.DocGenPDFPresetIndex;

      // When the value changes, this raises numBorder_ValueChanged, which recomputes the cm sizes
      // from the boxes; NumericUpDown throws if the value exceeds the Maximum that UpdateGUI
      // derived from the preset.
      this.numBorder.Value = Convert.ToDecimal(AppSettingsProvider.Instance.DocGenPDFBorder);

      this.chkHeaders.Checked = AppSettingsProvider.Instance.DocGenPDFContentCaptions;

      this.chkDetailed.Checked = AppSettingsProvider.Instance.DocGenPDFDetailedMode;
    }

    private void cbxPhysUnit_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Unknown unit text falls back to cm; with inch the factor is 2.54, so an A4 width of 21.0
      // cm shows as about 8.27.
      switch (this.cbxPhysUnit.SelectedItem.ToString())
      {
        case "cm":
          this.mFactorToCm = 1.0;
          break;

        case "mm":
          this.mFactorToCm = 0.1;
          break;

        case "inch":
          this.mFactorToCm = 2.54;
          break;

        default:
          this.mFactorToCm = 1.0;
          break;
      }

      this.lblPhysUnit1.Text = this.cbxPhysUnit.SelectedItem.ToString();
      this.lblPhysUnit2.Text = this.cbxPhysUnit.SelectedItem.ToString();

      this.UpdateGUI();
    }

    private void cbxPresets_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Takes the first preset whose name matches the selection; with no match the previous size
      // is kept.
      foreach (var ps in this.mPaperStandards.Where(x => x.Name == this.cbxPresets.SelectedItem.ToString()))
      {
        this.mPaperWidth = ps.WidthInCm;
        this.mPaperHeight = ps.HeightInCm;
        break;
      }

      this.UpdateGUI();
    }

    private void numBorder_ValueChanged(object sender, EventArgs e)
    {
      // Shared by the border, width and height boxes.
      if (!this.mUpdating)
        this.StoreCurrentSettings();
    }

    #region IConfigurationPageController Members

    public uint PageID
    {
      get
      {
        return 2;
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
      // Returns false without writing anything if the page was never opened.
      if (!this.mWasOpened)
        return false;

      AppSettingsProvider.Instance.DocGenPDFUnitIndex = this.cbxPhysUnit.SelectedIndex;

      AppSettingsProvider.Instance.DocGenPDFPresetIndex = this.cbxPresets.SelectedIndex;

      // The border is saved in the selected unit, while width and height below are saved in
      // centimetres.
      AppSettingsProvider.Instance.DocGenPDFBorder = Convert.ToDouble(this.numBorder.Value);

      AppSettingsProvider.Instance.DocGenPDFContentCaptions = chkHeaders.Checked;
      
      AppSettingsProvider.Instance.DocGenPDFDetailedMode = chkDetailed.Checked;
      
      AppSettingsProvider.Instance.DocGenPDFPaperWidth = this.mPaperWidth;
      AppSettingsProvider.Instance.DocGenPDFPaperHeight = this.mPaperHeight;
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

    private void StoreCurrentSettings()
    {
      // Width and height are read from the controls only here, and this runs when the border, width
      // or height changes.
      this.mPaperWidth = (double) this.numPhysWidth.Value*this.mFactorToCm;
      this.mPaperHeight = (double) this.numPhysHeight.Value*this.mFactorToCm;
      // Example: with mm selected, 5 in the border box is stored as 0.5 cm.
      this.mBorderWidth = (double) this.numBorder.Value*this.mFactorToCm;
    }

    private void UpdateGUI()
    {
      // Without this guard, switching from cm to mm would set width to 210, and its event would
      // read a height box still showing 29.7 and store 2.97 cm as the height.
      this.mUpdating = true;

      this.numPhysWidth.Value = (decimal) (this.mPaperWidth/this.mFactorToCm);
      this.numPhysHeight.Value = (decimal) (this.mPaperHeight/this.mFactorToCm);
      // The border is capped at the smaller paper side in the displayed unit, which is 21.0 for A4
      // in cm.
      this.numBorder.Maximum = Math.Min(this.numPhysWidth.Value, this.numPhysHeight.Value);
      // The stored border is clamped to that cap first, since NumericUpDown rejects a value above
      // its Maximum.
      this.numBorder.Value = (decimal) Math.Min(this.mBorderWidth/this.mFactorToCm, (double) this.numBorder.Maximum);

      this.mUpdating = false;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigPageDocGenPdf));
      titledGroup1 = new Vector.Common.Forms.TitledGroup();
      lblPhysUnit2 = new System.Windows.Forms.Label();
      numBorder = new System.Windows.Forms.NumericUpDown();
      label3 = new System.Windows.Forms.Label();
      label1 = new System.Windows.Forms.Label();
      cbxPresets = new System.Windows.Forms.ComboBox();
      lblPhysUnit1 = new System.Windows.Forms.Label();
      numPhysWidth = new System.Windows.Forms.NumericUpDown();
      label10 = new System.Windows.Forms.Label();
      cbxPhysUnit = new System.Windows.Forms.ComboBox();
      label9 = new System.Windows.Forms.Label();
      numPhysHeight = new System.Windows.Forms.NumericUpDown();
      titledGroup2 = new Vector.Common.Forms.TitledGroup();
      chkHeaders = new System.Windows.Forms.CheckBox();
      chkDetailed = new System.Windows.Forms.CheckBox();
      titledGroup1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)numBorder).BeginInit();
      ((System.ComponentModel.ISupportInitialize)numPhysWidth).BeginInit();
      ((System.ComponentModel.ISupportInitialize)numPhysHeight).BeginInit();
      titledGroup2.SuspendLayout();
      SuspendLayout();
      // 
      // titledGroup1
      // 
      resources.ApplyResources(titledGroup1, "titledGroup1");
      titledGroup1.AllowDrop = true;
      titledGroup1.BackColor = System.Drawing.SystemColors.Window;
      titledGroup1.Controls.Add(lblPhysUnit2);
      titledGroup1.Controls.Add(numBorder);
      titledGroup1.Controls.Add(label3);
      titledGroup1.Controls.Add(label1);
      titledGroup1.Controls.Add(cbxPresets);
      titledGroup1.Controls.Add(lblPhysUnit1);
      titledGroup1.Controls.Add(numPhysWidth);
      titledGroup1.Controls.Add(label10);
      titledGroup1.Controls.Add(cbxPhysUnit);
      titledGroup1.Controls.Add(label9);
      titledGroup1.Controls.Add(numPhysHeight);
      titledGroup1.Image = null;
      titledGroup1.Name = "titledGroup1";
      // 
      // lblPhysUnit2
      // 
      resources.ApplyResources(lblPhysUnit2, "lblPhysUnit2");
      lblPhysUnit2.Name = "lblPhysUnit2";
      // 
      // numBorder
      // 
      resources.ApplyResources(numBorder, "numBorder");
      numBorder.DecimalPlaces = 2;
      numBorder.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      numBorder.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
      numBorder.Name = "numBorder";
      numBorder.ValueChanged += numBorder_ValueChanged;
      // 
      // label3
      // 
      resources.ApplyResources(label3, "label3");
      label3.Name = "label3";
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // cbxPresets
      // 
      resources.ApplyResources(cbxPresets, "cbxPresets");
      cbxPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cbxPresets.FormattingEnabled = true;
      cbxPresets.Name = "cbxPresets";
      cbxPresets.SelectedIndexChanged += cbxPresets_SelectedIndexChanged;
      // 
      // lblPhysUnit1
      // 
      resources.ApplyResources(lblPhysUnit1, "lblPhysUnit1");
      lblPhysUnit1.Name = "lblPhysUnit1";
      // 
      // numPhysWidth
      // 
      resources.ApplyResources(numPhysWidth, "numPhysWidth");
      numPhysWidth.DecimalPlaces = 2;
      numPhysWidth.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
      numPhysWidth.Name = "numPhysWidth";
      numPhysWidth.ValueChanged += numBorder_ValueChanged;
      // 
      // label10
      // 
      resources.ApplyResources(label10, "label10");
      label10.Name = "label10";
      // 
      // cbxPhysUnit
      // 
      resources.ApplyResources(cbxPhysUnit, "cbxPhysUnit");
      cbxPhysUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cbxPhysUnit.FormattingEnabled = true;
      cbxPhysUnit.Items.AddRange(new object[] {
            resources.GetString("cbxPhysUnit.Items"),
            resources.GetString("cbxPhysUnit.Items1"),
            resources.GetString("cbxPhysUnit.Items2")});
      cbxPhysUnit.Name = "cbxPhysUnit";
      cbxPhysUnit.SelectedIndexChanged += cbxPhysUnit_SelectedIndexChanged;
      // 
      // label9
      // 
      resources.ApplyResources(label9, "label9");
      label9.Name = "label9";
      // 
      // numPhysHeight
      // 
      resources.ApplyResources(numPhysHeight, "numPhysHeight");
      numPhysHeight.DecimalPlaces = 2;
      numPhysHeight.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
      numPhysHeight.Name = "numPhysHeight";
      numPhysHeight.ValueChanged += numBorder_ValueChanged;
      // 
      // titledGroup2
      // 
      resources.ApplyResources(titledGroup2, "titledGroup2");
      titledGroup2.AllowDrop = true;
      titledGroup2.BackColor = System.Drawing.SystemColors.Window;
      titledGroup2.Controls.Add(chkHeaders);
      titledGroup2.Controls.Add(chkDetailed);
      titledGroup2.Image = null;
      titledGroup2.Name = "titledGroup2";
      // 
      // chkHeaders
      // 
      resources.ApplyResources(chkHeaders, "chkHeaders");
      chkHeaders.Name = "chkHeaders";
      chkHeaders.UseVisualStyleBackColor = true;
      // 
      // chkDetailed
      // 
      resources.ApplyResources(chkDetailed, "chkDetailed");
      chkDetailed.Name = "chkDetailed";
      chkDetailed.UseVisualStyleBackColor = true;
      // 
      // ConfigPageDocGenPdf
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      BackColor = System.Drawing.SystemColors.Window;
      Controls.Add(titledGroup2);
      Controls.Add(titledGroup1);
      Name = "ConfigPageDocGenPdf";
      titledGroup1.ResumeLayout(false);
      titledGroup1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)numBorder).EndInit();
      ((System.ComponentModel.ISupportInitialize)numPhysWidth).EndInit();
      ((System.ComponentModel.ISupportInitialize)numPhysHeight).EndInit();
      titledGroup2.ResumeLayout(false);
      titledGroup2.PerformLayout();
      ResumeLayout(false);
      PerformLayout();

    }

    #endregion
  }
}
