namespace JaldaNex.Panels.Common
{
  partial class MultiSymbolSelectionDialog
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiSymbolSelectionDialog));
      this.mButtonOK = new DevExpress.XtraEditors.SimpleButton();
      this.mButtonCancel = new DevExpress.XtraEditors.SimpleButton();
      this.mButtonHelp = new DevExpress.XtraEditors.SimpleButton();
      this.mPanelSymbols = new System.Windows.Forms.Panel();
      this.mPanelMultiSymbol = new System.Windows.Forms.Panel();
      this.mLabelHeader = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // mButtonOK
      // 
      resources.ApplyResources(this.mButtonOK, "mButtonOK");
      this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mButtonOK.Name = "mButtonOK";
      this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
      // 
      // mButtonCancel
      // 
      resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
      this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mButtonCancel.Name = "mButtonCancel";
      // 
      // mButtonHelp
      // 
      resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
      this.mButtonHelp.Name = "mButtonHelp";
      this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
      // 
      // mPanelSymbols
      // 
      resources.ApplyResources(this.mPanelSymbols, "mPanelSymbols");
      this.mPanelSymbols.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.mPanelSymbols.Name = "mPanelSymbols";
      // 
      // mPanelMultiSymbol
      // 
      resources.ApplyResources(this.mPanelMultiSymbol, "mPanelMultiSymbol");
      this.mPanelMultiSymbol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.mPanelMultiSymbol.Name = "mPanelMultiSymbol";
      // 
      // mLabelHeader
      // 
      resources.ApplyResources(this.mLabelHeader, "mLabelHeader");
      this.mLabelHeader.Name = "mLabelHeader";
      // 
      // MultiSymbolSelectionDialog
      // 
      this.AcceptButton = this.mButtonOK;
      this.AllowDrop = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mButtonCancel;
      this.Controls.Add(this.mLabelHeader);
      this.Controls.Add(this.mPanelMultiSymbol);
      this.Controls.Add(this.mPanelSymbols);
      this.Controls.Add(this.mButtonHelp);
      this.Controls.Add(this.mButtonCancel);
      this.Controls.Add(this.mButtonOK);
      this.LookAndFeel.SkinName = "Vector_Skin";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MultiSymbolSelectionDialog";
      this.ShowIcon = false;
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraEditors.SimpleButton mButtonOK;
    private DevExpress.XtraEditors.SimpleButton mButtonCancel;
    private DevExpress.XtraEditors.SimpleButton mButtonHelp;
    private System.Windows.Forms.Panel mPanelSymbols;
    private System.Windows.Forms.Panel mPanelMultiSymbol;
    private System.Windows.Forms.Label mLabelHeader;
  }
}
