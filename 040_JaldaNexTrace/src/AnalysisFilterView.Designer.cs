namespace JaldaNex.Trace
{
  internal partial class AnalysisFilterView
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ContextMenuStrip mAnalysisFilterGroupContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem mAddNewFilterGroupToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mRemoveFilterGroupToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mRenameFilterGroupToolStripMenuItem;
    private ScalableExpandablePanel mOtherPanel;
    private System.Windows.Forms.CheckBox mShowChangingOnly;
    private System.Windows.Forms.ToolStripSeparator mFilterToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem mEnableFilterGroupToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator mFilterGroupToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem mAddPassFilterToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mAddStopFilterToolStripMenuItem;
    private Vector.Common.Forms.AutoScrollPanel mAnalysisFilterPanel;
    private DevExpress.Utils.ImageCollection mEventImages;
    private System.Windows.Forms.ContextMenuStrip mAnalysisFilterContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem mAddConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mAddEventConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mAddVariableConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mAddMOSTEventConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mAddBAPEventConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator mAddConditionToolStripSeparator;
    private System.Windows.Forms.ToolStripSeparator mAddToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem mEditConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mEditValueFilterToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator mConditionToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem mCutConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mCopyConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mPasteConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mRemoveConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mRemoveFilterToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mEnableFilterToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mAddDiagServiceConditionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mAddFunctionBusConditionToolStripMenuItem;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisFilterView));
      this.mOtherPanel = new ScalableExpandablePanel();
      this.mShowChangingOnly = new System.Windows.Forms.CheckBox();
      this.mAnalysisFilterGroupContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mAddStopFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAddPassFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mFilterToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.mAddNewFilterGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mRemoveFilterGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mRenameFilterGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mFilterGroupToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.mEnableFilterGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAnalysisFilterPanel = new Vector.Common.Forms.AutoScrollPanel();
      this.mEventImages = new DevExpress.Utils.ImageCollection(this.components);
      this.mAnalysisFilterContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mAddConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAddEventConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAddVariableConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAddFunctionBusConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAddDiagServiceConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAddMOSTEventConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAddBAPEventConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mAddConditionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.mAddToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.mEditConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mEditValueFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mConditionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.mCutConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mCopyConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mPasteConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mRemoveConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mRemoveFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mEnableFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mOtherPanel.SuspendLayout();
      this.mAnalysisFilterGroupContextMenuStrip.SuspendLayout();
      this.mAnalysisFilterPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mEventImages)).BeginInit();
      this.mAnalysisFilterContextMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // mOtherPanel
      // 
      resources.ApplyResources(this.mOtherPanel, "mOtherPanel");
      this.mOtherPanel.AnimationTime = 0;
      this.mOtherPanel.CanvasColor = System.Drawing.SystemColors.Control;
      this.mOtherPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.mOtherPanel.Controls.Add(this.mShowChangingOnly);
      this.mOtherPanel.Name = "mOtherPanel";
      this.mOtherPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.mOtherPanel.Style.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
      this.mOtherPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
      this.mOtherPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.mOtherPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.mOtherPanel.Style.GradientAngle = 90;
      this.mOtherPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
      this.mOtherPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
      this.mOtherPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.mOtherPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
      this.mOtherPanel.TitleStyle.GradientAngle = 90;
      this.mOtherPanel.TitleStyle.MarginLeft = 23;
      this.mOtherPanel.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mOtherPanel_ExpandedChanged);
      // 
      // mShowChangingOnly
      // 
      resources.ApplyResources(this.mShowChangingOnly, "mShowChangingOnly");
      this.mShowChangingOnly.Name = "mShowChangingOnly";
      this.mShowChangingOnly.UseVisualStyleBackColor = true;
      this.mShowChangingOnly.CheckedChanged += new System.EventHandler(this.mShowChangingOnly_CheckedChanged);
      this.mShowChangingOnly.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mShowChangingOnly_KeyPress);
      // 
      // mAnalysisFilterGroupContextMenuStrip
      // 
      resources.ApplyResources(this.mAnalysisFilterGroupContextMenuStrip, "mAnalysisFilterGroupContextMenuStrip");
      this.mAnalysisFilterGroupContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mAddStopFilterToolStripMenuItem,
        this.mAddPassFilterToolStripMenuItem,
        this.mFilterToolStripSeparator,
        this.mAddNewFilterGroupToolStripMenuItem,
        this.mRemoveFilterGroupToolStripMenuItem,
        this.mRenameFilterGroupToolStripMenuItem,
        this.mFilterGroupToolStripSeparator,
        this.mEnableFilterGroupToolStripMenuItem});
      this.mAnalysisFilterGroupContextMenuStrip.Name = "mAnalysisFilterContextMenuStrip";
      this.mAnalysisFilterGroupContextMenuStrip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mAnalysisFilterGroupContextMenuStrip_Closed);
      this.mAnalysisFilterGroupContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mAnalysisFilterGroupContextMenuStrip_Opening);
      this.mAnalysisFilterGroupContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mAnalysisFilterGroupContextMenuStrip_ItemClicked);
      // 
      // mAddStopFilterToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddStopFilterToolStripMenuItem, "mAddStopFilterToolStripMenuItem");
      this.mAddStopFilterToolStripMenuItem.Image = ResourcesTrace.Stop;
      this.mAddStopFilterToolStripMenuItem.Name = "mAddStopFilterToolStripMenuItem";
      // 
      // mAddPassFilterToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddPassFilterToolStripMenuItem, "mAddPassFilterToolStripMenuItem");
      this.mAddPassFilterToolStripMenuItem.Image = ResourcesTrace.Pass;
      this.mAddPassFilterToolStripMenuItem.Name = "mAddPassFilterToolStripMenuItem";
      // 
      // mFilterToolStripSeparator
      // 
      resources.ApplyResources(this.mFilterToolStripSeparator, "mFilterToolStripSeparator");
      this.mFilterToolStripSeparator.Name = "mFilterToolStripSeparator";
      // 
      // mAddNewFilterGroupToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddNewFilterGroupToolStripMenuItem, "mAddNewFilterGroupToolStripMenuItem");
      this.mAddNewFilterGroupToolStripMenuItem.Name = "mAddNewFilterGroupToolStripMenuItem";
      // 
      // mRemoveFilterGroupToolStripMenuItem
      // 
      resources.ApplyResources(this.mRemoveFilterGroupToolStripMenuItem, "mRemoveFilterGroupToolStripMenuItem");
      this.mRemoveFilterGroupToolStripMenuItem.Name = "mRemoveFilterGroupToolStripMenuItem";
      // 
      // mRenameFilterGroupToolStripMenuItem
      // 
      resources.ApplyResources(this.mRenameFilterGroupToolStripMenuItem, "mRenameFilterGroupToolStripMenuItem");
      this.mRenameFilterGroupToolStripMenuItem.Name = "mRenameFilterGroupToolStripMenuItem";
      // 
      // mFilterGroupToolStripSeparator
      // 
      resources.ApplyResources(this.mFilterGroupToolStripSeparator, "mFilterGroupToolStripSeparator");
      this.mFilterGroupToolStripSeparator.Name = "mFilterGroupToolStripSeparator";
      // 
      // mEnableFilterGroupToolStripMenuItem
      // 
      resources.ApplyResources(this.mEnableFilterGroupToolStripMenuItem, "mEnableFilterGroupToolStripMenuItem");
      this.mEnableFilterGroupToolStripMenuItem.Name = "mEnableFilterGroupToolStripMenuItem";
      // 
      // mAnalysisFilterPanel
      // 
      resources.ApplyResources(this.mAnalysisFilterPanel, "mAnalysisFilterPanel");
      this.mAnalysisFilterPanel.BackColor = System.Drawing.SystemColors.Window;
      this.mAnalysisFilterPanel.Controls.Add(this.mOtherPanel);
      this.mAnalysisFilterPanel.Name = "mAnalysisFilterPanel";
      // 
      // mEventImages
      // 
      this.mEventImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mEventImages.ImageStream")));
      resources.ApplyResources(this.mEventImages, "mEventImages");
      // 
      // mAnalysisFilterContextMenuStrip
      // 
      resources.ApplyResources(this.mAnalysisFilterContextMenuStrip, "mAnalysisFilterContextMenuStrip");
      this.mAnalysisFilterContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mAddConditionToolStripMenuItem,
        this.mAddToolStripSeparator,
        this.mEditConditionToolStripMenuItem,
        this.mEditValueFilterToolStripMenuItem,
        this.mConditionToolStripSeparator,
        this.mCutConditionToolStripMenuItem,
        this.mCopyConditionToolStripMenuItem,
        this.mPasteConditionToolStripMenuItem,
        this.mRemoveConditionToolStripMenuItem,
        this.mRemoveFilterToolStripMenuItem,
        this.mEnableFilterToolStripMenuItem});
      this.mAnalysisFilterContextMenuStrip.Name = "mContextMenuStrip";
      this.mAnalysisFilterContextMenuStrip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mAnalysisFilterContextMenuStrip_Opened);
      this.mAnalysisFilterContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mAnalysisFilterContextMenuStrip_Opening);
      this.mAnalysisFilterContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mAnalysisFilterContextMenuStrip_ItemClicked);
      // 
      // mAddConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddConditionToolStripMenuItem, "mAddConditionToolStripMenuItem");
      this.mAddConditionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mAddEventConditionToolStripMenuItem,
        this.mAddVariableConditionToolStripMenuItem,
        this.mAddFunctionBusConditionToolStripMenuItem,
        this.mAddDiagServiceConditionToolStripMenuItem,
        this.mAddMOSTEventConditionToolStripMenuItem,
        this.mAddBAPEventConditionToolStripMenuItem,
        this.mAddConditionToolStripSeparator});
      this.mAddConditionToolStripMenuItem.Name = "mAddConditionToolStripMenuItem";
      this.mAddConditionToolStripMenuItem.DropDownOpening += new System.EventHandler(this.mAddConditionToolStripMenuItem_DropDownOpening);
      this.mAddConditionToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mAddConditionToolStripMenuItem_DropDownItemClicked);
      // 
      // mAddEventConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddEventConditionToolStripMenuItem, "mAddEventConditionToolStripMenuItem");
      this.mAddEventConditionToolStripMenuItem.Name = "mAddEventConditionToolStripMenuItem";
      // 
      // mAddVariableConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddVariableConditionToolStripMenuItem, "mAddVariableConditionToolStripMenuItem");
      this.mAddVariableConditionToolStripMenuItem.Name = "mAddVariableConditionToolStripMenuItem";
      // 
      // mAddFunctionBusConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddFunctionBusConditionToolStripMenuItem, "mAddFunctionBusConditionToolStripMenuItem");
      this.mAddFunctionBusConditionToolStripMenuItem.Name = "mAddFunctionBusConditionToolStripMenuItem";
      // 
      // mAddDiagServiceConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddDiagServiceConditionToolStripMenuItem, "mAddDiagServiceConditionToolStripMenuItem");
      this.mAddDiagServiceConditionToolStripMenuItem.Name = "mAddDiagServiceConditionToolStripMenuItem";
      // 
      // mAddMOSTEventConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddMOSTEventConditionToolStripMenuItem, "mAddMOSTEventConditionToolStripMenuItem");
      this.mAddMOSTEventConditionToolStripMenuItem.Name = "mAddMOSTEventConditionToolStripMenuItem";
      // 
      // mAddBAPEventConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddBAPEventConditionToolStripMenuItem, "mAddBAPEventConditionToolStripMenuItem");
      this.mAddBAPEventConditionToolStripMenuItem.Name = "mAddBAPEventConditionToolStripMenuItem";
      // 
      // mAddConditionToolStripSeparator
      // 
      resources.ApplyResources(this.mAddConditionToolStripSeparator, "mAddConditionToolStripSeparator");
      this.mAddConditionToolStripSeparator.Name = "mAddConditionToolStripSeparator";
      // 
      // mAddToolStripSeparator
      // 
      resources.ApplyResources(this.mAddToolStripSeparator, "mAddToolStripSeparator");
      this.mAddToolStripSeparator.Name = "mAddToolStripSeparator";
      // 
      // mEditConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mEditConditionToolStripMenuItem, "mEditConditionToolStripMenuItem");
      this.mEditConditionToolStripMenuItem.Name = "mEditConditionToolStripMenuItem";
      // 
      // mEditValueFilterToolStripMenuItem
      // 
      resources.ApplyResources(this.mEditValueFilterToolStripMenuItem, "mEditValueFilterToolStripMenuItem");
      this.mEditValueFilterToolStripMenuItem.Image = ResourcesTrace.ValueFilter;
      this.mEditValueFilterToolStripMenuItem.Name = "mEditValueFilterToolStripMenuItem";
      // 
      // mConditionToolStripSeparator
      // 
      resources.ApplyResources(this.mConditionToolStripSeparator, "mConditionToolStripSeparator");
      this.mConditionToolStripSeparator.Name = "mConditionToolStripSeparator";
      // 
      // mCutConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mCutConditionToolStripMenuItem, "mCutConditionToolStripMenuItem");
      this.mCutConditionToolStripMenuItem.Name = "mCutConditionToolStripMenuItem";
      // 
      // mCopyConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mCopyConditionToolStripMenuItem, "mCopyConditionToolStripMenuItem");
      this.mCopyConditionToolStripMenuItem.Name = "mCopyConditionToolStripMenuItem";
      // 
      // mPasteConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mPasteConditionToolStripMenuItem, "mPasteConditionToolStripMenuItem");
      this.mPasteConditionToolStripMenuItem.Name = "mPasteConditionToolStripMenuItem";
      // 
      // mRemoveConditionToolStripMenuItem
      // 
      resources.ApplyResources(this.mRemoveConditionToolStripMenuItem, "mRemoveConditionToolStripMenuItem");
      this.mRemoveConditionToolStripMenuItem.Name = "mRemoveConditionToolStripMenuItem";
      // 
      // mRemoveFilterToolStripMenuItem
      // 
      resources.ApplyResources(this.mRemoveFilterToolStripMenuItem, "mRemoveFilterToolStripMenuItem");
      this.mRemoveFilterToolStripMenuItem.Name = "mRemoveFilterToolStripMenuItem";
      // 
      // mEnableFilterToolStripMenuItem
      // 
      resources.ApplyResources(this.mEnableFilterToolStripMenuItem, "mEnableFilterToolStripMenuItem");
      this.mEnableFilterToolStripMenuItem.Name = "mEnableFilterToolStripMenuItem";
      // 
      // AnalysisFilterView
      // 
      resources.ApplyResources(this, "$this");
      this.AllowDrop = true;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.mAnalysisFilterPanel);
      this.DoubleBuffered = true;
      this.MinimumSize = new System.Drawing.Size(98, 0);
      this.Name = "AnalysisFilterView";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AnalysisFilterView_HelpRequested);
      this.Resize += new System.EventHandler(this.FilterView_Resize);
      this.mOtherPanel.ResumeLayout(false);
      this.mOtherPanel.PerformLayout();
      this.mAnalysisFilterGroupContextMenuStrip.ResumeLayout(false);
      this.mAnalysisFilterPanel.ResumeLayout(false);
      this.mAnalysisFilterPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mEventImages)).EndInit();
      this.mAnalysisFilterContextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
