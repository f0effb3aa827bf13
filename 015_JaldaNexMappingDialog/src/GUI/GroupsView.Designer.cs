namespace JaldaNex.MappingDialog.GUI
{
  partial class GroupsView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      if ( mBoldFont != null )
      {
        mBoldFont.Dispose();
        mBoldFont = null;
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( GroupsView ) );
      this.mToolStripGroups = new System.Windows.Forms.ToolStrip();
      this.mBtnNewRtGroup = new System.Windows.Forms.ToolStripButton();
      this.mBtnNewLG = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.mBtnRemoveGroup = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.mBtnImportGroup = new System.Windows.Forms.ToolStripButton();
      this.mBtnAppendGroup = new System.Windows.Forms.ToolStripButton();
      this.mBtnExportGroup = new System.Windows.Forms.ToolStripButton();
      this.mTreeList = new GroupTreeList();
      this.mColActive = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.mColImage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mRepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      this.mImageListTreeList = new System.Windows.Forms.ImageList( this.components );
      this.mColGroupName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mToolStripGroups.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.mTreeList ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mRepositoryItemCheckEdit ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mRepositoryItemImageComboBox ) ).BeginInit();
      this.SuspendLayout();
      // 
      // mToolStripGroups
      // 
      this.mToolStripGroups.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.mToolStripGroups.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mBtnNewRtGroup,
            this.mBtnNewLG,
            this.toolStripSeparator1,
            this.mBtnRemoveGroup,
            this.toolStripSeparator2,
            this.mBtnImportGroup,
            this.mBtnAppendGroup,
            this.mBtnExportGroup} );
      resources.ApplyResources( this.mToolStripGroups, "mToolStripGroups" );
      this.mToolStripGroups.Name = "mToolStripGroups";
      // 
      // mBtnNewRtGroup
      // 
      this.mBtnNewRtGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.mBtnNewRtGroup.Image = global::JaldaNex.MappingDialog.Properties.Resources.GroupNew;
      resources.ApplyResources( this.mBtnNewRtGroup, "mBtnNewRtGroup" );
      this.mBtnNewRtGroup.Name = "mBtnNewRtGroup";
      // 
      // mBtnNewLG
      // 
      this.mBtnNewLG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.mBtnNewLG.Image = global::JaldaNex.MappingDialog.Properties.Resources.FolderNew;
      resources.ApplyResources( this.mBtnNewLG, "mBtnNewLG" );
      this.mBtnNewLG.Name = "mBtnNewLG";
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
      // 
      // mBtnRemoveGroup
      // 
      this.mBtnRemoveGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.mBtnRemoveGroup.Image = global::JaldaNex.MappingDialog.Properties.Resources.delete;
      resources.ApplyResources( this.mBtnRemoveGroup, "mBtnRemoveGroup" );
      this.mBtnRemoveGroup.Name = "mBtnRemoveGroup";
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources( this.toolStripSeparator2, "toolStripSeparator2" );
      // 
      // mBtnImportGroup
      // 
      this.mBtnImportGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.mBtnImportGroup.Image = global::JaldaNex.MappingDialog.Properties.Resources.import;
      resources.ApplyResources( this.mBtnImportGroup, "mBtnImportGroup" );
      this.mBtnImportGroup.Name = "mBtnImportGroup";
      // 
      // mBtnAppendGroup
      // 
      this.mBtnAppendGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.mBtnAppendGroup.Image = global::JaldaNex.MappingDialog.Properties.Resources.AddFile;
      resources.ApplyResources( this.mBtnAppendGroup, "mBtnAppendGroup" );
      this.mBtnAppendGroup.Name = "mBtnAppendGroup";
      // 
      // mBtnExportGroup
      // 
      this.mBtnExportGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.mBtnExportGroup.Image = global::JaldaNex.MappingDialog.Properties.Resources.export;
      resources.ApplyResources( this.mBtnExportGroup, "mBtnExportGroup" );
      this.mBtnExportGroup.Name = "mBtnExportGroup";
      // 
      // mTreeList
      // 
      this.mTreeList.AllowDrop = true;
      resources.ApplyResources( this.mTreeList, "mTreeList" );
      this.mTreeList.Columns.AddRange( new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mColActive,
            this.mColImage,
            this.mColGroupName} );
      this.mTreeList.DragTargetNode = null;
      this.mTreeList.IsFileDrag = false;
      this.mTreeList.IsInternalDragDrop = false;
      this.mTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mTreeList.LookAndFeel.UseWindowsXPTheme = true;
      this.mTreeList.Name = "mTreeList";
      this.mTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
      this.mTreeList.OptionsBehavior.AutoChangeParent = false;
      this.mTreeList.OptionsCustomization.AllowFilter = false;
      this.mTreeList.OptionsBehavior.ImmediateEditor = false;
      this.mTreeList.OptionsCustomization.AllowSort = false;
      this.mTreeList.OptionsFind.AllowFindPanel = false;
      this.mTreeList.OptionsNavigation.AutoFocusNewNode = true;
      this.mTreeList.OptionsSelection.SelectNodesOnRightClick = true;
      this.mTreeList.OptionsView.ShowIndicator = false;
      this.mTreeList.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepositoryItemCheckEdit,
            this.mRepositoryItemImageComboBox} );
      this.mTreeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler( this.mTreeList_CompareNodeValues );
      this.mTreeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler( this.mTreeList_GetStateImage );
      this.mTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler( this.mTreeList_CustomNodeCellEdit );
      this.mTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler( this.mTreeList_FocusedNodeChanged );
      this.mTreeList.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler( this.mTreeList_FocusedColumnChanged );
      this.mTreeList.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler( this.mTreeList_CalcNodeDragImageIndex );
      this.mTreeList.ShownEditor += new System.EventHandler( this.mTreeList_ShownEditor );
      this.mTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler( this.mTreeList_CustomDrawNodeCell );
      this.mTreeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler( this.mTreeList_CellValueChanged );
      this.mTreeList.ShowingEditor += new System.ComponentModel.CancelEventHandler( this.mTreeList_ShowingEditor );
      this.mTreeList.EditorKeyDown += new System.Windows.Forms.KeyEventHandler( this.mTreeList_EditorKeyDown );
      this.mTreeList.DragDrop += new System.Windows.Forms.DragEventHandler( this.mTreeList_DragDrop );
      this.mTreeList.DragEnter += new System.Windows.Forms.DragEventHandler( this.mTreeList_DragEnter );
      this.mTreeList.DragOver += new System.Windows.Forms.DragEventHandler( this.mTreeList_DragOver );
      this.mTreeList.DragLeave += new System.EventHandler( this.mTreeList_DragLeave );
      this.mTreeList.KeyDown += new System.Windows.Forms.KeyEventHandler( this.mTreeList_KeyDown );
      this.mTreeList.MouseDown += new System.Windows.Forms.MouseEventHandler( this.mTreeList_MouseDown );
      this.mTreeList.MouseMove += new System.Windows.Forms.MouseEventHandler( this.mTreeList_MouseMove );
      this.mTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler( this.mTreeList_MouseUp );
      // 
      // mColActive
      // 
      resources.ApplyResources( this.mColActive, "mColActive" );
      this.mColActive.ColumnEdit = this.mRepositoryItemCheckEdit;
      this.mColActive.FieldName = "Active";
      this.mColActive.Name = "mColActive";
      this.mColActive.OptionsColumn.AllowMove = false;
      this.mColActive.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.mColActive.OptionsColumn.AllowSize = false;
      this.mColActive.OptionsColumn.AllowSort = false;
      this.mColActive.OptionsColumn.FixedWidth = true;
      this.mColActive.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // mRepositoryItemCheckEdit
      // 
      resources.ApplyResources( this.mRepositoryItemCheckEdit, "mRepositoryItemCheckEdit" );
      this.mRepositoryItemCheckEdit.Name = "mRepositoryItemCheckEdit";
      this.mRepositoryItemCheckEdit.CheckedChanged += new System.EventHandler( this.mRepositoryItemCheckEdit_CheckedChanged );
      // 
      // mColImage
      // 
      resources.ApplyResources( this.mColImage, "mColImage" );
      this.mColImage.ColumnEdit = this.mRepositoryItemImageComboBox;
      this.mColImage.FieldName = "ImageIndex";
      this.mColImage.Name = "mColImage";
      this.mColImage.OptionsColumn.AllowFocus = false;
      this.mColImage.OptionsColumn.AllowMove = false;
      this.mColImage.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.mColImage.OptionsColumn.AllowSize = false;
      this.mColImage.OptionsColumn.FixedWidth = true;
      this.mColImage.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // mRepositoryItemImageComboBox
      // 
      resources.ApplyResources( this.mRepositoryItemImageComboBox, "mRepositoryItemImageComboBox" );
      this.mRepositoryItemImageComboBox.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemImageComboBox.Buttons"))))} );
      this.mRepositoryItemImageComboBox.Name = "mRepositoryItemImageComboBox";
      this.mRepositoryItemImageComboBox.ReadOnly = true;
      this.mRepositoryItemImageComboBox.SmallImages = this.mImageListTreeList;
      // 
      // mImageListTreeList
      // 
      this.mImageListTreeList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "mImageListTreeList.ImageStream" ) ) );
      this.mImageListTreeList.TransparentColor = System.Drawing.Color.Transparent;
      this.mImageListTreeList.Images.SetKeyName( 0, "GroupOpen.png" );
      this.mImageListTreeList.Images.SetKeyName( 1, "FolderOpen.png" );
      // 
      // mColGroupName
      // 
      resources.ApplyResources( this.mColGroupName, "mColGroupName" );
      this.mColGroupName.FieldName = "Name";
      this.mColGroupName.Name = "mColGroupName";
      this.mColGroupName.OptionsColumn.AllowMove = false;
      this.mColGroupName.OptionsColumn.AllowSort = false;
      // 
      // GroupsView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add( this.mToolStripGroups );
      this.Controls.Add( this.mTreeList );
      this.Name = "GroupsView";
      resources.ApplyResources( this, "$this" );
      this.Load += new System.EventHandler( this.GroupsView_Load );
      this.mToolStripGroups.ResumeLayout( false );
      this.mToolStripGroups.PerformLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.mTreeList ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mRepositoryItemCheckEdit ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.mRepositoryItemImageComboBox ) ).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ToolStrip mToolStripGroups;
    private System.Windows.Forms.ToolStripButton mBtnRemoveGroup;
    private System.Windows.Forms.ToolStripButton mBtnNewLG;
    private System.Windows.Forms.ToolStripButton mBtnNewRtGroup;
    private GroupTreeList mTreeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mColGroupName;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton mBtnImportGroup;
    private System.Windows.Forms.ToolStripButton mBtnAppendGroup;
    private System.Windows.Forms.ToolStripButton mBtnExportGroup;
    private System.Windows.Forms.ImageList mImageListTreeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mColActive;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepositoryItemCheckEdit;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mColImage;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepositoryItemImageComboBox;
  }
}
