namespace JaldaNex.FlexRay.FilterBlock
{
    partial class PDUFilterControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource mBindingSourcePDUs;
        private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.GridControl mGridControlPDUs;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewPDUs;
        private DevExpress.XtraGrid.Columns.GridColumn colEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditUpdateBit;
        private DevExpress.XtraGrid.Columns.GridColumn colChannel;
        private DevExpress.XtraGrid.GridControl mGridControlPDUProperties;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewPDUProperties;
        private DevExpress.XtraGrid.Columns.GridColumn colGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colName1;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditFrameFlag;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mInPlaceEditSlots;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditCycleRepetition;
        private Controls.SelectedItemInfoControl mSelectedFilterName;
        private DevExpress.XtraGrid.Columns.GridColumn colSendNode;


        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDUFilterControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mGridControlPDUs = new DevExpress.XtraGrid.GridControl();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBindingSourcePDUs = new System.Windows.Forms.BindingSource(this.components);
            this.mGridViewPDUs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSendNode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditUpdateBit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mSelectedFilterName = new JaldaNex.FlexRay.FilterBlock.Controls.SelectedItemInfoControl();
            this.mGridControlPDUProperties = new DevExpress.XtraGrid.GridControl();
            this.mGridViewPDUProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditFrameFlag = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mInPlaceEditSlots = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mInPlaceEditCycleRepetition = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlPDUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourcePDUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewPDUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditUpdateBit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlPDUProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewPDUProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditFrameFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditSlots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditCycleRepetition)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mGridControlPDUs);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mSelectedFilterName);
            this.splitContainer1.Panel2.Controls.Add(this.mGridControlPDUProperties);

            // 
            // mGridControlPDUs
            // 
            this.mGridControlPDUs.AllowDrop = true;
            this.mGridControlPDUs.ContextMenuStrip = this.mContextMenuStrip;
            this.mGridControlPDUs.DataSource = this.mBindingSourcePDUs;
            resources.ApplyResources(this.mGridControlPDUs, "mGridControlPDUs");
            this.mGridControlPDUs.MainView = this.mGridViewPDUs;
            this.mGridControlPDUs.Name = "mGridControlPDUs";
            this.mGridControlPDUs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditUpdateBit,
            this.mInPlaceEditEnabled});
            this.mGridControlPDUs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewPDUs});
            this.mGridControlPDUs.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGridControlPDUs_DragDrop);
            this.mGridControlPDUs.DragOver += new System.Windows.Forms.DragEventHandler(this.mGridControlPDUs_DragOver);
            this.mGridControlPDUs.DragLeave += new System.EventHandler(this.mGridControlPDUs_DragLeave);
            this.mGridControlPDUs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridControlPDUs_MouseDown);
            this.mGridControlPDUs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGridControlPDUs_MouseMove);
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
            // 
            // mBindingSourcePDUs
            // 
            this.mBindingSourcePDUs.DataSource = typeof(IConfiguredPDUFilter);
            // 
            // mGridViewPDUs
            // 
            this.mGridViewPDUs.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUs.Appearance.EvenRow.BackColor")));
            this.mGridViewPDUs.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridViewPDUs.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUs.Appearance.HideSelectionRow.BackColor")));
            this.mGridViewPDUs.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUs.Appearance.HideSelectionRow.ForeColor")));
            this.mGridViewPDUs.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewPDUs.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewPDUs.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUs.Appearance.HorzLine.BackColor")));
            this.mGridViewPDUs.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewPDUs.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUs.Appearance.VertLine.BackColor")));
            this.mGridViewPDUs.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewPDUs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEnabled,
            this.colName,
            this.colSendNode,
            this.colChannel});
            this.mGridViewPDUs.GridControl = this.mGridControlPDUs;
            this.mGridViewPDUs.Name = "mGridViewPDUs";
            this.mGridViewPDUs.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewPDUs.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewPDUs.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewPDUs.OptionsCustomization.AllowFilter = false;
            this.mGridViewPDUs.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewPDUs.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewPDUs.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewPDUs.OptionsSelection.MultiSelect = true;
            this.mGridViewPDUs.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridViewPDUs.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewPDUs.OptionsView.ShowGroupPanel = false;
            this.mGridViewPDUs.OptionsView.ShowIndicator = false;
            this.mGridViewPDUs.PaintStyleName = "WindowsXP";
            this.mGridViewPDUs.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewPDUs_CustomDrawCell);
            this.mGridViewPDUs.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.mGridViewPDUs_SelectionChanged);
            this.mGridViewPDUs.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewPDUs_ShowingEditor);
            this.mGridViewPDUs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewPDUs_FocusedRowChanged);
            this.mGridViewPDUs.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridViewPDUs_FocusedColumnChanged);
            this.mGridViewPDUs.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridViewPDUs_CellValueChanged);
            this.mGridViewPDUs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridViewPDUs_KeyDown);
            this.mGridViewPDUs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewPDUs_MouseDown);
            this.mGridViewPDUs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGridViewPDUs_MouseUp);
            // 
            // colEnabled
            // 
            resources.ApplyResources(this.colEnabled, "colEnabled");
            this.colEnabled.ColumnEdit = this.mInPlaceEditEnabled;
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            // 
            // mInPlaceEditEnabled
            // 
            resources.ApplyResources(this.mInPlaceEditEnabled, "mInPlaceEditEnabled");
            this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
            this.mInPlaceEditEnabled.CheckedChanged += new System.EventHandler(this.mInPlaceEditEnabled_CheckedChanged);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // colSendNode
            // 
            resources.ApplyResources(this.colSendNode, "colSendNode");
            this.colSendNode.FieldName = "SendNode";
            this.colSendNode.Name = "colSendNode";
            this.colSendNode.OptionsColumn.AllowEdit = false;
            this.colSendNode.OptionsColumn.AllowFocus = false;
            this.colSendNode.OptionsColumn.ReadOnly = true;
            // 
            // colChannel
            // 
            this.colChannel.AppearanceCell.Options.UseTextOptions = true;
            this.colChannel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colChannel, "colChannel");
            this.colChannel.FieldName = "Channel";
            this.colChannel.Name = "colChannel";
            this.colChannel.OptionsColumn.AllowEdit = false;
            this.colChannel.OptionsColumn.AllowFocus = false;
            this.colChannel.OptionsColumn.ReadOnly = true;
            // 
            // mInPlaceEditUpdateBit
            // 
            resources.ApplyResources(this.mInPlaceEditUpdateBit, "mInPlaceEditUpdateBit");
            this.mInPlaceEditUpdateBit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditUpdateBit.Buttons")))) });
            this.mInPlaceEditUpdateBit.Name = "mInPlaceEditUpdateBit";
            this.mInPlaceEditUpdateBit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mInPlaceEditUpdateBit.SelectedValueChanged += new System.EventHandler(this.mInPlaceEditUpdateBit_SelectedIndexChanged);
                        // 
            // mSelectedFilterName
            // 
            resources.ApplyResources(this.mSelectedFilterName, "mSelectedFilterName");
            this.mSelectedFilterName.DisplayText = "-";
            this.mSelectedFilterName.Name = "mSelectedFilterName";
            // 
            // mGridControlPDUProperties
            // 
            resources.ApplyResources(this.mGridControlPDUProperties, "mGridControlPDUProperties");
            this.mGridControlPDUProperties.MainView = this.mGridViewPDUProperties;
            this.mGridControlPDUProperties.Name = "mGridControlPDUProperties";
            this.mGridControlPDUProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditFrameFlag,
            this.mInPlaceEditSlots,
            this.mInPlaceEditCycleRepetition});
            this.mGridControlPDUProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewPDUProperties});
            // 
            // mGridViewPDUProperties
            // 
            this.mGridViewPDUProperties.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUProperties.Appearance.HideSelectionRow.BackColor")));
            this.mGridViewPDUProperties.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUProperties.Appearance.HideSelectionRow.ForeColor")));
            this.mGridViewPDUProperties.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewPDUProperties.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewPDUProperties.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUProperties.Appearance.HorzLine.BackColor")));
            this.mGridViewPDUProperties.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewPDUProperties.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewPDUProperties.Appearance.VertLine.BackColor")));
            this.mGridViewPDUProperties.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewPDUProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroup,
            this.colName1,
            this.colValue});
            this.mGridViewPDUProperties.GridControl = this.mGridControlPDUProperties;
            this.mGridViewPDUProperties.GroupCount = 1;
            resources.ApplyResources(this.mGridViewPDUProperties, "mGridViewPDUProperties");
            this.mGridViewPDUProperties.Name = "mGridViewPDUProperties";
            this.mGridViewPDUProperties.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewPDUProperties.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewPDUProperties.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewPDUProperties.OptionsCustomization.AllowFilter = false;
            this.mGridViewPDUProperties.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewPDUProperties.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewPDUProperties.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewPDUProperties.OptionsView.ShowColumnHeaders = false;
            this.mGridViewPDUProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewPDUProperties.OptionsView.ShowGroupPanel = false;
            this.mGridViewPDUProperties.OptionsView.ShowIndicator = false;
            this.mGridViewPDUProperties.PaintStyleName = "WindowsXP";
            this.mGridViewPDUProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridViewPDUProperties.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewPDUProperties_CustomDrawCell);
            this.mGridViewPDUProperties.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewPDUProperties_CustomRowCellEditForEditing);
            this.mGridViewPDUProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewPDUProperties_ShowingEditor);
            this.mGridViewPDUProperties.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewPDUProperties_FocusedRowChanged);
            this.mGridViewPDUProperties.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.mGridViewPDUProperties_CustomColumnSort);
            // 
            // colGroup
            // 
            resources.ApplyResources(this.colGroup, "colGroup");
            this.colGroup.FieldName = "Group";
            this.colGroup.Name = "colGroup";
            this.colGroup.OptionsColumn.AllowEdit = false;
            this.colGroup.OptionsColumn.AllowFocus = false;
            this.colGroup.OptionsColumn.AllowMove = false;
            this.colGroup.OptionsColumn.AllowSize = false;
            this.colGroup.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colGroup.OptionsColumn.ReadOnly = true;
            this.colGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colName1
            // 
            resources.ApplyResources(this.colName1, "colName1");
            this.colName1.FieldName = "DisplayName";
            this.colName1.Name = "colName1";
            this.colName1.OptionsColumn.AllowEdit = false;
            this.colName1.OptionsColumn.AllowFocus = false;
            this.colName1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName1.OptionsColumn.ReadOnly = true;
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // mInPlaceEditFrameFlag
            // 
            resources.ApplyResources(this.mInPlaceEditFrameFlag, "mInPlaceEditFrameFlag");
            this.mInPlaceEditFrameFlag.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditFrameFlag.Buttons")))) });
            this.mInPlaceEditFrameFlag.Name = "mInPlaceEditFrameFlag";
            this.mInPlaceEditFrameFlag.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // mInPlaceEditSlots
            // 
            resources.ApplyResources(this.mInPlaceEditSlots, "mInPlaceEditSlots");
            this.mInPlaceEditSlots.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mInPlaceEditSlots.Name = "mInPlaceEditSlots";
            // 
            // mInPlaceEditCycleRepetition
            // 
            resources.ApplyResources(this.mInPlaceEditCycleRepetition, "mInPlaceEditCycleRepetition");
            this.mInPlaceEditCycleRepetition.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditCycleRepetition.Buttons")))) });
            this.mInPlaceEditCycleRepetition.Name = "mInPlaceEditCycleRepetition";
            this.mInPlaceEditCycleRepetition.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PDUFilterControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlPDUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourcePDUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewPDUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditUpdateBit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlPDUProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewPDUProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditFrameFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditSlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditCycleRepetition)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
