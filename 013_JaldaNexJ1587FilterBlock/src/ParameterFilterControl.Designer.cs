namespace JaldaNex.J1587.FilterBlock
{
    partial class ParameterFilterControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterFilterControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mGridControlPGs = new DevExpress.XtraGrid.GridControl();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBindingSourcePGs = new System.Windows.Forms.BindingSource(this.components);
            this.mGridViewPGs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParameter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditParameter = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditChannel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colSrcDisp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditDisp = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colSrc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditAddress = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colPage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditPage = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mSelectedFilterName = new JaldaNex.J1587.FilterBlock.Controls.SelectedItemInfoControl();
            this.mGridControlPGProperties = new DevExpress.XtraGrid.GridControl();
            this.mBindingSourcePGProperties = new System.Windows.Forms.BindingSource(this.components);
            this.mGridViewPGProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabledProperty = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mInPlaceEditEnabledCBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlPGs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourcePGs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewPGs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditParameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDisp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlPGProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourcePGProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewPGProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabledProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabledCBox)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mGridControlPGs);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mSelectedFilterName);
            this.splitContainer1.Panel2.Controls.Add(this.mGridControlPGProperties);
            this.splitContainer1.TabStop = false;
            // 
            // mGridControlPGs
            // 
            this.mGridControlPGs.AllowDrop = true;
            this.mGridControlPGs.ContextMenuStrip = this.mContextMenuStrip;
            this.mGridControlPGs.DataSource = this.mBindingSourcePGs;
            resources.ApplyResources(this.mGridControlPGs, "mGridControlPGs");
            this.mGridControlPGs.MainView = this.mGridViewPGs;
            this.mGridControlPGs.Name = "mGridControlPGs";
            this.mGridControlPGs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditChannel,
            this.mInPlaceEditEnabled,
            this.mInPlaceEditParameter,
            this.mInPlaceEditAddress,
            this.mInPlaceEditDisp,
            this.mInPlaceEditPage});
            this.mGridControlPGs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewPGs});
            this.mGridControlPGs.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGridControlPGs_DragDrop);
            this.mGridControlPGs.DragOver += new System.Windows.Forms.DragEventHandler(this.mGridControlPGs_DragOver);
            this.mGridControlPGs.DragLeave += new System.EventHandler(this.mGridControlPGs_DragLeave);
            this.mGridControlPGs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridControlPGs_MouseDown);
            this.mGridControlPGs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGridControlPGs_MouseMove);
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
            // 
            // mBindingSourcePGs
            // 
            this.mBindingSourcePGs.DataSource = typeof(IConfiguredParameterFilter);
            // 
            // mGridViewPGs
            // 
            this.mGridViewPGs.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.mGridViewPGs.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridViewPGs.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Control;
            this.mGridViewPGs.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.mGridViewPGs.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewPGs.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewPGs.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.mGridViewPGs.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewPGs.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.mGridViewPGs.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewPGs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEnabled,
            this.colDatabase,
            this.colName,
            this.colParameter,
            this.colChannel,
            this.colSrcDisp,
            this.colSrc,
            this.colPage});
            this.mGridViewPGs.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mGridViewPGs.GridControl = this.mGridControlPGs;
            this.mGridViewPGs.Name = "mGridViewPGs";
            this.mGridViewPGs.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewPGs.OptionsBehavior.FocusLeaveOnTab = true;
            this.mGridViewPGs.OptionsCustomization.AllowFilter = false;
            this.mGridViewPGs.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridViewPGs.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewPGs.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewPGs.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewPGs.OptionsSelection.MultiSelect = true;
            this.mGridViewPGs.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridViewPGs.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewPGs.OptionsView.ShowGroupPanel = false;
            this.mGridViewPGs.OptionsView.ShowIndicator = false;
            this.mGridViewPGs.OptionsNavigation.UseTabKey = false;
            this.mGridViewPGs.PaintStyleName = "WindowsXP";
            this.mGridViewPGs.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewPGs_CustomDrawCell);
            this.mGridViewPGs.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.mGridViewPGs_RowCellStyle);
            this.mGridViewPGs.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewPGs_CustomRowCellEditForEditing);
            this.mGridViewPGs.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.mGridViewPGs_SelectionChanged);
            this.mGridViewPGs.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewPGs_ShowingEditor);
            this.mGridViewPGs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewPGs_FocusedRowChanged);
            this.mGridViewPGs.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.mGridViewPGs_CustomRowFilter);
            this.mGridViewPGs.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.mGridViewPGs_CustomColumnDisplayText);
            this.mGridViewPGs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridViewPGs_KeyDown);
            this.mGridViewPGs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewPGs_MouseDown);
            this.mGridViewPGs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGridViewPGs_MouseUp);
            this.mGridViewPGs.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridViewPGs_CellValueChanged);
            this.mGridViewPGs.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mGridViewPGs_InvalidValueException);
            // 
            // colEnabled
            // 
            this.colEnabled.ColumnEdit = this.mInPlaceEditEnabled;
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.OptionsColumn.AllowSize = false;
            this.colEnabled.OptionsColumn.FixedWidth = true;
            resources.ApplyResources(this.colEnabled, "colEnabled");
            // 
            // mInPlaceEditEnabled
            // 
            resources.ApplyResources(this.mInPlaceEditEnabled, "mInPlaceEditEnabled");
            this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
            this.mInPlaceEditEnabled.CheckedChanged += new System.EventHandler(this.mInPlaceEditEnabled_CheckedChanged);
            // 
            // colDatabase
            // 
            this.colDatabase.FieldName = "Database";
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDatabase, "colDatabase");
            // 
            // colName
            // 
            this.colName.FieldName = "NameRaw";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colName, "colName");
            // 
            // colParameter
            // 
            this.colParameter.ColumnEdit = this.mInPlaceEditParameter;
            this.colParameter.FieldName = "ParameterText";
            this.colParameter.Name = "colParameter";
            resources.ApplyResources(this.colParameter, "colParameter");
            // 
            // mInPlaceEditParameter
            // 
            resources.ApplyResources(this.mInPlaceEditParameter, "mInPlaceEditParameter");
            this.mInPlaceEditParameter.Name = "mInPlaceEditParameter";
            this.mInPlaceEditParameter.Leave += new System.EventHandler(this.mInPlaceEditPG_Leave);
            this.mInPlaceEditParameter.Validating += new System.ComponentModel.CancelEventHandler(this.mInPlaceEditPG_Validating);
            // 
            // colChannel
            // 
            this.colChannel.AppearanceCell.Options.UseTextOptions = true;
            this.colChannel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colChannel.ColumnEdit = this.mInPlaceEditChannel;
            this.colChannel.FieldName = "ChannelStr";
            this.colChannel.Name = "colChannel";
            resources.ApplyResources(this.colChannel, "colChannel");
            // 
            // mInPlaceEditChannel
            // 
            resources.ApplyResources(this.mInPlaceEditChannel, "mInPlaceEditChannel");
            this.mInPlaceEditChannel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditChannel.Buttons"))))});
            this.mInPlaceEditChannel.Name = "mInPlaceEditChannel";
            this.mInPlaceEditChannel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mInPlaceEditChannel.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditChannel_SelectedIndexChanged);
            // 
            // colSrcDisp
            // 
            this.colSrcDisp.ColumnEdit = this.mInPlaceEditDisp;
            this.colSrcDisp.FieldName = "SrcDispText";
            this.colSrcDisp.Name = "colSrcDisp";
            resources.ApplyResources(this.colSrcDisp, "colSrcDisp");
            // 
            // mInPlaceEditDisp
            // 
            resources.ApplyResources(this.mInPlaceEditDisp, "mInPlaceEditDisp");
            this.mInPlaceEditDisp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditDisp.Buttons"))))});
            this.mInPlaceEditDisp.Name = "mInPlaceEditDisp";
            this.mInPlaceEditDisp.Validating += new System.ComponentModel.CancelEventHandler(this.mInPlaceEditDisp_Validating);
            // 
            // colSrc
            // 
            this.colSrc.ColumnEdit = this.mInPlaceEditAddress;
            this.colSrc.FieldName = "SrcAddrText";
            this.colSrc.Name = "colSrc";
            resources.ApplyResources(this.colSrc, "colSrc");
            // 
            // mInPlaceEditAddress
            // 
            resources.ApplyResources(this.mInPlaceEditAddress, "mInPlaceEditAddress");
            this.mInPlaceEditAddress.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditAddress.Buttons"))))});
            this.mInPlaceEditAddress.Name = "mInPlaceEditAddress";
            this.mInPlaceEditAddress.SelectedIndexChanged += new System.EventHandler(this.mGridViewEditAddress_SelectionChanged);
            this.mInPlaceEditAddress.Validating += new System.ComponentModel.CancelEventHandler(this.mInPlaceEditAddress_Validating);
            // 
            // colPage
            // 
            this.colPage.ColumnEdit = this.mInPlaceEditPage;
            this.colPage.FieldName = "PageText";
            this.colPage.Name = "colPage";
            resources.ApplyResources(this.colPage, "colPage");
            // 
            // mInPlaceEditPage
            // 
            resources.ApplyResources(this.mInPlaceEditPage, "mInPlaceEditPage");
            this.mInPlaceEditPage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditPage.Buttons"))))});
            this.mInPlaceEditPage.Name = "mInPlaceEditPage";
            // 
            // mSelectedFilterName
            // 
            resources.ApplyResources(this.mSelectedFilterName, "mSelectedFilterName");
            this.mSelectedFilterName.DisplayText = "-";
            this.mSelectedFilterName.Name = "mSelectedFilterName";
            this.mSelectedFilterName.TabStop = false;
            // 
            // mGridControlPGProperties
            // 
            resources.ApplyResources(this.mGridControlPGProperties, "mGridControlPGProperties");
            this.mGridControlPGProperties.DataSource = this.mBindingSourcePGProperties;
            this.mGridControlPGProperties.MainView = this.mGridViewPGProperties;
            this.mGridControlPGProperties.Name = "mGridControlPGProperties";
            this.mGridControlPGProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditEnabledProperty,
            this.mInPlaceEditEnabledCBox});
            this.mGridControlPGProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewPGProperties});
            // 
            // mBindingSourcePGProperties
            // 
            this.mBindingSourcePGProperties.DataSource = typeof(IFilterProperty);
            // 
            // mGridViewPGProperties
            // 
            this.mGridViewPGProperties.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Control;
            this.mGridViewPGProperties.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.mGridViewPGProperties.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewPGProperties.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewPGProperties.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.mGridViewPGProperties.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewPGProperties.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.mGridViewPGProperties.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewPGProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroup,
            this.colName1,
            this.colValue});
            this.mGridViewPGProperties.GridControl = this.mGridControlPGProperties;
            this.mGridViewPGProperties.GroupCount = 1;
            resources.ApplyResources(this.mGridViewPGProperties, "mGridViewPGProperties");
            this.mGridViewPGProperties.Name = "mGridViewPGProperties";
            this.mGridViewPGProperties.OptionsBehavior.AutoExpandAllGroups = true;
            this.mGridViewPGProperties.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewPGProperties.OptionsBehavior.FocusLeaveOnTab = true;
            this.mGridViewPGProperties.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewPGProperties.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewPGProperties.OptionsCustomization.AllowFilter = false;
            this.mGridViewPGProperties.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewPGProperties.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewPGProperties.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewPGProperties.OptionsView.ShowColumnHeaders = false;
            this.mGridViewPGProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewPGProperties.OptionsView.ShowGroupPanel = false;
            this.mGridViewPGProperties.OptionsView.ShowIndicator = false;
            this.mGridViewPGProperties.OptionsNavigation.UseTabKey = false;
            this.mGridViewPGProperties.PaintStyleName = "WindowsXP";
            this.mGridViewPGProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridViewPGProperties.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.mGridViewPGProperties_RowStyle);
            this.mGridViewPGProperties.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewPGProperties_CustomRowCellEdit);
            this.mGridViewPGProperties.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewPGProperties_CustomRowCellEditForEditing);
            this.mGridViewPGProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewPGProperties_ShowingEditor);
            this.mGridViewPGProperties.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewPGProperties_FocusedRowChanged);
            this.mGridViewPGProperties.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.mGridViewPGProperties_CustomColumnSort);
            this.mGridViewPGProperties.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mGridViewPGs_InvalidValueException);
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
            this.colName1.FieldName = "Name";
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
            // mInPlaceEditEnabledProperty
            // 
            resources.ApplyResources(this.mInPlaceEditEnabledProperty, "mInPlaceEditEnabledProperty");
            this.mInPlaceEditEnabledProperty.Name = "mInPlaceEditEnabledProperty";
            this.mInPlaceEditEnabledProperty.ValueChecked = "True";
            this.mInPlaceEditEnabledProperty.ValueUnchecked = "False";
            this.mInPlaceEditEnabledProperty.CheckedChanged += new System.EventHandler(this.mInPlaceEditEnabledProperty_CheckedChanged);
            // 
            // mInPlaceEditEnabledCBox
            // 
            resources.ApplyResources(this.mInPlaceEditEnabledCBox, "mInPlaceEditEnabledCBox");
            this.mInPlaceEditEnabledCBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditEnabledCBox.Buttons"))))});
            this.mInPlaceEditEnabledCBox.Name = "mInPlaceEditEnabledCBox";
            this.mInPlaceEditEnabledCBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mInPlaceEditEnabledCBox.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEnabledCBox_SelectedIndexChanged);
            // 
            // ParameterFilterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ParameterFilterControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlPGs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourcePGs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewPGs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditParameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDisp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlPGProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourcePGProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewPGProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabledProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabledCBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.GridControl mGridControlPGs;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewPGs;
        private DevExpress.XtraGrid.GridControl mGridControlPGProperties;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewPGProperties;
        private System.Windows.Forms.BindingSource mBindingSourcePGs;
        private DevExpress.XtraGrid.Columns.GridColumn colEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colChannel;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditChannel;
        private System.Windows.Forms.BindingSource mBindingSourcePGProperties;
        private DevExpress.XtraGrid.Columns.GridColumn colName1;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Columns.GridColumn colGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabled;
        private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
        private DevExpress.XtraGrid.Columns.GridColumn colParameter;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mInPlaceEditParameter;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabledProperty;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditEnabledCBox;
        private DevExpress.XtraGrid.Columns.GridColumn colSrc;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditAddress;
        private JaldaNex.J1587.FilterBlock.Controls.SelectedItemInfoControl mSelectedFilterName;
        private DevExpress.XtraGrid.Columns.GridColumn colDatabase;
        private DevExpress.XtraGrid.Columns.GridColumn colSrcDisp;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditDisp;
        private DevExpress.XtraGrid.Columns.GridColumn colPage;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditPage;
    }
}
