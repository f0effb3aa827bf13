using ZenraRo.BBGUI.SomeIP.Properties;
using Vector.Common.DevExpress;

namespace ZenraRo.BBGUI.SomeIP
{
  partial class NEPPropertyView
  {
    // Required designer variable.
    private System.ComponentModel.IContainer components = null;

    // The property grid
    private DevExpress.XtraVerticalGrid.PropertyGridControl mPropertyGridControl;
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow mCategoryNEP;
    private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow mRowIPAddress;
    private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow mRowMAC;
    private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow mRowIPConfig;
    /// <summary>
    /// Editor comboxbox for the MAC property
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mCmbBoxMAC;
    /// <summary>
    /// Editor combobox for the IP config property
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mCmbBoxIPConfig;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NEPPropertyView));
      this.mPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
      this.mCmbBoxMAC = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.mCmbBoxIPConfig = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.mCategoryNEP = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
      this.mRowIPAddress = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
      this.mRowMAC = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
      this.mRowIPConfig = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
      ((System.ComponentModel.ISupportInitialize)(this.mPropertyGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mCmbBoxMAC)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mCmbBoxIPConfig)).BeginInit();
      this.SuspendLayout();
      // 
      // mPropertyGridControl
      // 
      resources.ApplyResources(this.mPropertyGridControl, "mPropertyGridControl");
      this.mPropertyGridControl.Name = "mPropertyGridControl";
      this.mPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
      this.mPropertyGridControl.OptionsBehavior.ResizeRowHeaders = false;
      this.mPropertyGridControl.OptionsBehavior.ShowEditorOnMouseUp = true;
      this.mPropertyGridControl.OptionsBehavior.UseTabKey = false;
      this.mPropertyGridControl.OptionsView.MinRowAutoHeight = 18;
      this.mPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mCmbBoxMAC,
            this.mCmbBoxIPConfig});
      this.mPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.mCategoryNEP,
            this.mRowIPAddress,
            this.mRowMAC,
            this.mRowIPConfig});
      this.mPropertyGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPropertyGridControl_MouseDown);
      // 
      // mCmbBoxMAC
      // 
      resources.ApplyResources(this.mCmbBoxMAC, "mCmbBoxMAC");
      this.mCmbBoxMAC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mCmbBoxMAC.Buttons"))))});
      this.mCmbBoxMAC.Name = "mCmbBoxMAC";
      this.mCmbBoxMAC.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.mCmbBoxMAC.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.mCmbBoxMAC_DrawItem);
      this.mCmbBoxMAC.SelectedIndexChanged += new System.EventHandler(this.mCmbBox_SelectedIndexChanged);
      // 
      // mCmbBoxIPConfig
      // 
      resources.ApplyResources(this.mCmbBoxIPConfig, "mCmbBoxIPConfig");
      this.mCmbBoxIPConfig.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mCmbBoxIPConfig.Buttons"))))});
      this.mCmbBoxIPConfig.Name = "mCmbBoxIPConfig";
      this.mCmbBoxIPConfig.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.mCmbBoxIPConfig.SelectedIndexChanged += new System.EventHandler(this.mCmbBox_SelectedIndexChanged);
      // 
      // mCategoryNEP
      // 
      resources.ApplyResources(this.mCategoryNEP, "mCategoryNEP");
      this.mCategoryNEP.Name = "mCategoryNEP";
      this.mCategoryNEP.OptionsRow.AllowFocus = false;
      this.mCategoryNEP.OptionsRow.AllowMove = false;
      this.mCategoryNEP.OptionsRow.AllowMoveToCustomizationForm = false;
      this.mCategoryNEP.OptionsRow.AllowSize = false;
      this.mCategoryNEP.OptionsRow.DblClickExpanding = false;
      this.mCategoryNEP.OptionsRow.ShowInCustomizationForm = false;
      this.mCategoryNEP.Properties.Caption = resources.GetString("mCategoryNEP.Properties.Caption");
      this.mCategoryNEP.Properties.CustomizationCaption = resources.GetString("mCategoryNEP.Properties.CustomizationCaption");
      this.mCategoryNEP.Properties.ImageIndex = ((int)(resources.GetObject("mCategoryNEP.Properties.ImageIndex")));
      this.mCategoryNEP.Properties.RowEdit = ((DevExpress.XtraEditors.Repository.RepositoryItem)(resources.GetObject("mCategoryNEP.Properties.RowEdit")));
      this.mCategoryNEP.Properties.ToolTip = resources.GetString("mCategoryNEP.Properties.ToolTip");
      this.mCategoryNEP.Properties.Value = resources.GetObject("mCategoryNEP.Properties.Value");
      // 
      // mRowIPAddress
      // 
      resources.ApplyResources(this.mRowIPAddress, "mRowIPAddress");
      this.mRowIPAddress.Name = "mRowIPAddress";
      this.mRowIPAddress.Properties.Caption = resources.GetString("mRowIPAddress.Properties.Caption");
      this.mRowIPAddress.Properties.CustomizationCaption = resources.GetString("mRowIPAddress.Properties.CustomizationCaption");
      this.mRowIPAddress.Properties.FieldName = "IPAddress";
      this.mRowIPAddress.Properties.ImageIndex = ((int)(resources.GetObject("mRowIPAddress.Properties.ImageIndex")));
      this.mRowIPAddress.Properties.RowEdit = ((DevExpress.XtraEditors.Repository.RepositoryItem)(resources.GetObject("mRowIPAddress.Properties.RowEdit")));
      this.mRowIPAddress.Properties.ToolTip = resources.GetString("mRowIPAddress.Properties.ToolTip");
      this.mRowIPAddress.Properties.Value = resources.GetObject("mRowIPAddress.Properties.Value");
      // 
      // mRowMAC
      // 
      resources.ApplyResources(this.mRowMAC, "mRowMAC");
      this.mRowMAC.Name = "mRowMAC";
      this.mRowMAC.Properties.Caption = resources.GetString("mRowMAC.Properties.Caption");
      this.mRowMAC.Properties.CustomizationCaption = resources.GetString("mRowMAC.Properties.CustomizationCaption");
      this.mRowMAC.Properties.FieldName = "MAC";
      this.mRowMAC.Properties.ImageIndex = ((int)(resources.GetObject("mRowMAC.Properties.ImageIndex")));
      this.mRowMAC.Properties.RowEdit = this.mCmbBoxMAC;
      this.mRowMAC.Properties.ToolTip = resources.GetString("mRowMAC.Properties.ToolTip");
      this.mRowMAC.Properties.Value = resources.GetObject("mRowMAC.Properties.Value");
      // 
      // mRowIPConfig
      // 
      resources.ApplyResources(this.mRowIPConfig, "mRowIPConfig");
      this.mRowIPConfig.Name = "mRowIPConfig";
      this.mRowIPConfig.Properties.Caption = resources.GetString("mRowIPConfig.Properties.Caption");
      this.mRowIPConfig.Properties.CustomizationCaption = resources.GetString("mRowIPConfig.Properties.CustomizationCaption");
      this.mRowIPConfig.Properties.FieldName = "IPConfig";
      this.mRowIPConfig.Properties.ImageIndex = ((int)(resources.GetObject("mRowIPConfig.Properties.ImageIndex")));
      this.mRowIPConfig.Properties.RowEdit = this.mCmbBoxIPConfig;
      this.mRowIPConfig.Properties.ToolTip = resources.GetString("mRowIPConfig.Properties.ToolTip");
      this.mRowIPConfig.Properties.Value = resources.GetObject("mRowIPConfig.Properties.Value");
      // 
      // NEPPropertyView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mPropertyGridControl);
      this.Name = "NEPPropertyView";
      ((System.ComponentModel.ISupportInitialize)(this.mPropertyGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mCmbBoxMAC)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mCmbBoxIPConfig)).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// General XtraVerticalGridService
    /// </summary>
    private readonly XtraVerticalGridGeneralService mPropertyGridGeneralService;
  }
}
