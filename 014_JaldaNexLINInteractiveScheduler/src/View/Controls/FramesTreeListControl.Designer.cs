namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
  partial class FramesTreeListControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FramesTreeListControl));
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      this.mTreeList = new ExtendedTreeList();
      this.mNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mActiveColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mFrameIdColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mDlcColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mSendTypeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.mSendColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.repositoryItemButtonSend = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
      this.mTriggerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      ((System.ComponentModel.ISupportInitialize)(this.mTreeList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonSend)).BeginInit();
      this.SuspendLayout();
      // 
      // mTreeList
      // 
      this.mTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mNameColumn,
            this.mActiveColumn,
            this.mFrameIdColumn,
            this.mDlcColumn,
            this.mSendTypeColumn,
            this.mSendColumn,
            this.mTriggerColumn});
      resources.ApplyResources(this.mTreeList, "mTreeList");
      this.mTreeList.FocusedCloneableObject = null;
      this.mTreeList.Name = "mTreeList";
      this.mTreeList.OptionsBehavior.AutoSelectAllInEditor = false;
      this.mTreeList.OptionsBehavior.ImmediateEditor = false;
      this.mTreeList.OptionsView.EnableAppearanceEvenRow = true;
      this.mTreeList.OptionsView.ShowIndicator = false;
      this.mTreeList.OptionsCustomization.AllowFilter = false;
      this.mTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonSend});
      this.mTreeList.ResolveCloneableObject += new System.EventHandler<JaldaNex.LIN.InteractiveScheduler.View.Utilities.ResolveCloneableObjectEventArgs>(this.mTreeList_ResolveCloneableObject);
      this.mTreeList.FocusedCloneableObjectChanged += new System.EventHandler(this.mTreeList_FocusedCloneableObjectChanged);
      this.mTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.mTreeList_CustomDrawNodeCell);
      // 
      // mNameColumn
      // 
      resources.ApplyResources(this.mNameColumn, "mNameColumn");
      this.mNameColumn.FieldName = "Name";
      this.mNameColumn.Name = "mNameColumn";
      // 
      // mActiveColumn
      // 
      resources.ApplyResources(this.mActiveColumn, "mActiveColumn");
      this.mActiveColumn.FieldName = "Active";
      this.mActiveColumn.Name = "mActiveColumn";
      // 
      // mFrameIdColumn
      // 
      resources.ApplyResources(this.mFrameIdColumn, "mFrameIdColumn");
      this.mFrameIdColumn.FieldName = "FrameId";
      this.mFrameIdColumn.Name = "mFrameIdColumn";
      // 
      // mDlcColumn
      // 
      resources.ApplyResources(this.mDlcColumn, "mDlcColumn");
      this.mDlcColumn.FieldName = "Dlc";
      this.mDlcColumn.Name = "mDlcColumn";
      // 
      // mSendTypeColumn
      // 
      resources.ApplyResources(this.mSendTypeColumn, "mSendTypeColumn");
      this.mSendTypeColumn.FieldName = "SendType";
      this.mSendTypeColumn.Name = "mSendTypeColumn";
      // 
      // mSendColumn
      // 
      resources.ApplyResources(this.mSendColumn, "mSendColumn");
      this.mSendColumn.ColumnEdit = this.repositoryItemButtonSend;
      this.mSendColumn.FieldName = "Send";
      this.mSendColumn.Name = "mSendColumn";
      // 
      // repositoryItemButtonSend
      // 
      resources.ApplyResources(this.repositoryItemButtonSend, "repositoryItemButtonSend");
      this.repositoryItemButtonSend.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonSend.Buttons"))), resources.GetString("repositoryItemButtonSend.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonSend.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonSend.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonSend.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonSend.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonSend.Buttons6"))), global::JaldaNex.LIN.InteractiveScheduler.Properties.Resources.StateStart, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemButtonSend.Buttons7"), resources.GetObject("repositoryItemButtonSend.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonSend.Buttons9"))), ((bool)(resources.GetObject("repositoryItemButtonSend.Buttons10"))))});
      this.repositoryItemButtonSend.Name = "repositoryItemButtonSend";
      this.repositoryItemButtonSend.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.repositoryItemButtonSend.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonSend_ButtonClick);
      // 
      // mTriggerColumn
      // 
      resources.ApplyResources(this.mTriggerColumn, "mTriggerColumn");
      this.mTriggerColumn.FieldName = "Trigger";
      this.mTriggerColumn.Name = "mTriggerColumn";
      // 
      // FramesTreeListControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mTreeList);
      this.Name = "FramesTreeListControl";
      ((System.ComponentModel.ISupportInitialize)(this.mTreeList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonSend)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private ExtendedTreeList mTreeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mNameColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mActiveColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mFrameIdColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mDlcColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mSendTypeColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mSendColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonSend;
    private DevExpress.XtraTreeList.Columns.TreeListColumn mTriggerColumn;
  }
}
