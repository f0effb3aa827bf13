/*
 * Shows the CAN block's ECU filters in a grid and the properties of one selected filter in a
 * second grid beside it, and forwards edits, menu commands, keyboard shortcuts and drag-and-drop
 * into the shared FilterBlockComponent model. InitializeView must run once after construction,
 * because it stores the component, configuration and model, sets the column tags and builds every
 * command object that later handlers rely on. Changes flow outward through the model; the model's
 * added, removed and property-changed events flow back here to refresh rows, keep selection and
 * rebuild the property grid. Copied filters live in a local buffer that is pruned whenever filters
 * are removed or lose their database connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using JaldaNex.CAN.FilterBlock.Controls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using JaldaNex.DataExchange;
using DevExpress.XtraGrid.Views.Base;
using Vector.Common.DevExpress;

namespace JaldaNex.CAN.FilterBlock
{
	internal class ECUFilterControl : UserControl, IFilterControlView, IConfigurableColumnView
	{
		/// <summary>
		/// Copy buffer filled by the copy command or Ctrl+C and cloned by paste; entries are cast
		/// to IConfiguredECUFilter when pruned, so it is only filled from this grid.
		/// </summary>
		List<IConfiguredFilter> mFilter2Copy = new List<IConfiguredFilter>();
		/// <summary>
		/// Single-element read-only collection handed out unchanged by GetSchemas as the supported
		/// schema list.
		/// </summary>
		ReadOnlyCollection<FilterSchemaType> mSupportedSchemas = new ReadOnlyCollection<FilterSchemaType>(new FilterSchemaType[1]);

        FilterBlockComponent mComponent;
        TabPage mParentControl;
		/// <summary>
		/// ECU section of the component configuration; holds the group index and the column
		/// visibility settings, so it must be set before SetGroupIndex or AdjustColumnSelection
		/// run.
		/// </summary>
		ECUControlConfiguration mConfig;
        /// <summary>
        /// True from the first DragOver of a drag until DragLeave or DragDrop, so drop validation
        /// runs once per drag instead of on every mouse move.
        /// </summary>
        bool mIsDragOver;

		CmdGeneralAction mCmdActivateSelected;
		CmdGeneralAction mCmdDeactivateSelected;
		CmdGeneralAction mCmdActivateAll;
		CmdGeneralAction mCmdDeactivateAll;
		CmdGeneralAction mCmdSelectAll;
		CmdAddECUFilter mCmdAddFromDatabase;
        CmdGeneralAction mCmdCopy;
        CmdGeneralAction mCmdPaste;
        CmdGeneralAction mCmdDelete;
		CmdSetViewGroup mCmdGroupNone;
		CmdSetViewGroup mCmdGroupChannel;
		CmdGeneralAction mCmdColumnConfig;

        /// <summary>
        /// Receives the symbols parsed from drag data in IsValidDropData; DragDrop later creates
        /// filters from this client's list.
        /// </summary>
        ECUDataExchangeClient mDataExchangeClient;
        
		/// <summary>
		/// Placeholder property list shown in the property grid whenever no single filter is
		/// selected.
		/// </summary>
		ECUPropertyDescriptorList mPropertyDescriptor;
		DevExpress.Utils.ToolTipController mToolTipController;

        /// <summary>
        /// Receives the ECU grid's mouse and cell-change events for the Enabled, Channel and
        /// Messages columns.
        /// </summary>
        XtraGridMultiSelectEditService mMultiSelectEditService;

		#region FormElements

		/// <summary>
		/// Lays out a split container with the ECU filter grid on the left and the property grid,
		/// grouped and sorted by colGroup, on the right, and hooks every grid, editor, drag and
		/// menu event handled below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECUFilterControl));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.mGridControlECUs = new DevExpress.XtraGrid.GridControl();
			this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mBindingSourceECUs = new System.Windows.Forms.BindingSource(this.components);
			this.mGridViewECUs = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMessages = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mInPlaceEditDirection = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.colChannel = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mInPlaceEditChannel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.mSelectedFilterName = new JaldaNex.CAN.FilterBlock.Controls.SelectedItemInfoControl();
			this.mGridControlECUProperties = new DevExpress.XtraGrid.GridControl();
			this.mBindingSourceECUProperties = new System.Windows.Forms.BindingSource(this.components);
			this.mGridViewECUProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mInPlaceEditMessageFlag = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.mInPlaceEditDiagnostics = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.mInPlaceEditEnabledCBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.mInPlaceEditDataFieldCBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mGridControlECUs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mBindingSourceECUs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridViewECUs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDirection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridControlECUProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mBindingSourceECUProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridViewECUProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditMessageFlag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDiagnostics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabledCBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDataFieldCBox)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.Controls.Add(this.mGridControlECUs);
			// 
			// splitContainer1.Panel2
			// 
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.Controls.Add(this.mSelectedFilterName);
			this.splitContainer1.Panel2.Controls.Add(this.mGridControlECUProperties);
			// 
			// mGridControlECUs
			// 
			resources.ApplyResources(this.mGridControlECUs, "mGridControlECUs");
			this.mGridControlECUs.AllowDrop = true;
			this.mGridControlECUs.ContextMenuStrip = this.mContextMenuStrip;
			this.mGridControlECUs.DataSource = this.mBindingSourceECUs;
			this.mGridControlECUs.EmbeddedNavigator.AccessibleDescription = resources.GetString("mGridControlECUs.EmbeddedNavigator.AccessibleDescription");
			this.mGridControlECUs.EmbeddedNavigator.AccessibleName = resources.GetString("mGridControlECUs.EmbeddedNavigator.AccessibleName");
			this.mGridControlECUs.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mGridControlECUs.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.mGridControlECUs.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGridControlECUs.EmbeddedNavigator.Anchor")));
			this.mGridControlECUs.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGridControlECUs.EmbeddedNavigator.BackgroundImage")));
			this.mGridControlECUs.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("mGridControlECUs.EmbeddedNavigator.BackgroundImageLayout")));
			this.mGridControlECUs.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGridControlECUs.EmbeddedNavigator.ImeMode")));
			this.mGridControlECUs.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("mGridControlECUs.EmbeddedNavigator.MaximumSize")));
			this.mGridControlECUs.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("mGridControlECUs.EmbeddedNavigator.TextLocation")));
			this.mGridControlECUs.EmbeddedNavigator.ToolTip = resources.GetString("mGridControlECUs.EmbeddedNavigator.ToolTip");
			this.mGridControlECUs.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mGridControlECUs.EmbeddedNavigator.ToolTipIconType")));
			this.mGridControlECUs.EmbeddedNavigator.ToolTipTitle = resources.GetString("mGridControlECUs.EmbeddedNavigator.ToolTipTitle");
			this.mGridControlECUs.MainView = this.mGridViewECUs;
			this.mGridControlECUs.Name = "mGridControlECUs";
			this.mGridControlECUs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditDirection,
            this.mInPlaceEditEnabled,
            this.mInPlaceEditChannel});
			this.mGridControlECUs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewECUs});
			this.mGridControlECUs.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGridControlECUs_DragDrop);
			this.mGridControlECUs.DragOver += new System.Windows.Forms.DragEventHandler(this.mGridControlECUs_DragOver);
			this.mGridControlECUs.DragLeave += new System.EventHandler(this.mGridControlECUs_DragLeave);
			this.mGridControlECUs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridControlECUs_KeyDown);
			// 
			// mContextMenuStrip
			// 
			resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
			this.mContextMenuStrip.Name = "contextMenuStrip1";
			this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
			// 
			// mBindingSourceECUs
			// 
			this.mBindingSourceECUs.DataSource = typeof(JaldaNex.CAN.FilterBlock.IConfiguredECUFilter);
			// 
			// mGridViewECUs
			// 
			this.mGridViewECUs.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.EvenRow.BackColor")));
			this.mGridViewECUs.Appearance.EvenRow.FontSizeDelta = ((int)(resources.GetObject("mGridViewECUs.Appearance.EvenRow.FontSizeDelta")));
			this.mGridViewECUs.Appearance.EvenRow.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mGridViewECUs.Appearance.EvenRow.FontStyleDelta")));
			this.mGridViewECUs.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridViewECUs.Appearance.EvenRow.GradientMode")));
			this.mGridViewECUs.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridViewECUs.Appearance.EvenRow.Image")));
			this.mGridViewECUs.Appearance.EvenRow.Options.UseBackColor = true;
			this.mGridViewECUs.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.HideSelectionRow.BackColor")));
			this.mGridViewECUs.Appearance.HideSelectionRow.FontSizeDelta = ((int)(resources.GetObject("mGridViewECUs.Appearance.HideSelectionRow.FontSizeDelta")));
			this.mGridViewECUs.Appearance.HideSelectionRow.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mGridViewECUs.Appearance.HideSelectionRow.FontStyleDelta")));
			this.mGridViewECUs.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.HideSelectionRow.ForeColor")));
			this.mGridViewECUs.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridViewECUs.Appearance.HideSelectionRow.GradientMode")));
			this.mGridViewECUs.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridViewECUs.Appearance.HideSelectionRow.Image")));
			this.mGridViewECUs.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.mGridViewECUs.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.mGridViewECUs.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.HorzLine.BackColor")));
			this.mGridViewECUs.Appearance.HorzLine.FontSizeDelta = ((int)(resources.GetObject("mGridViewECUs.Appearance.HorzLine.FontSizeDelta")));
			this.mGridViewECUs.Appearance.HorzLine.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mGridViewECUs.Appearance.HorzLine.FontStyleDelta")));
			this.mGridViewECUs.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridViewECUs.Appearance.HorzLine.GradientMode")));
			this.mGridViewECUs.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridViewECUs.Appearance.HorzLine.Image")));
			this.mGridViewECUs.Appearance.HorzLine.Options.UseBackColor = true;
			this.mGridViewECUs.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUs.Appearance.VertLine.BackColor")));
			this.mGridViewECUs.Appearance.VertLine.FontSizeDelta = ((int)(resources.GetObject("mGridViewECUs.Appearance.VertLine.FontSizeDelta")));
			this.mGridViewECUs.Appearance.VertLine.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mGridViewECUs.Appearance.VertLine.FontStyleDelta")));
			this.mGridViewECUs.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridViewECUs.Appearance.VertLine.GradientMode")));
			this.mGridViewECUs.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridViewECUs.Appearance.VertLine.Image")));
			this.mGridViewECUs.Appearance.VertLine.Options.UseBackColor = true;
			resources.ApplyResources(this.mGridViewECUs, "mGridViewECUs");
			this.mGridViewECUs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEnabled,
            this.colName,
            this.colMessages,
            this.colChannel});
			this.mGridViewECUs.GridControl = this.mGridControlECUs;
			this.mGridViewECUs.Name = "mGridViewECUs";
			this.mGridViewECUs.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.mGridViewECUs.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.mGridViewECUs.OptionsCustomization.AllowFilter = false;
			this.mGridViewECUs.OptionsCustomization.AllowQuickHideColumns = false;
			this.mGridViewECUs.OptionsMenu.EnableColumnMenu = false;
			this.mGridViewECUs.OptionsMenu.EnableFooterMenu = false;
			this.mGridViewECUs.OptionsMenu.EnableGroupPanelMenu = false;
			this.mGridViewECUs.OptionsSelection.MultiSelect = true;
			this.mGridViewECUs.OptionsView.EnableAppearanceEvenRow = true;
			this.mGridViewECUs.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.mGridViewECUs.OptionsView.ShowGroupPanel = false;
			this.mGridViewECUs.OptionsView.ShowIndicator = false;
			this.mGridViewECUs.PaintStyleName = "WindowsXP";
			this.mGridViewECUs.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewECUs_CustomDrawCell);
			this.mGridViewECUs.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewECUs_CustomRowCellEditForEditing);
			this.mGridViewECUs.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.mGridViewECUs_SelectionChanged);
			this.mGridViewECUs.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewECUs_ShowingEditor);
			this.mGridViewECUs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewECUs_FocusedRowChanged);
			this.mGridViewECUs.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridViewECUs_FocusedColumnChanged);
			this.mGridViewECUs.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridViewECUs_CellValueChanged);
			this.mGridViewECUs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewECUs_MouseDown);
			this.mGridViewECUs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGridViewECUs_MouseUp);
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
			// colMessages
			// 
			resources.ApplyResources(this.colMessages, "colMessages");
			this.colMessages.ColumnEdit = this.mInPlaceEditDirection;
			this.colMessages.FieldName = "Direction";
			this.colMessages.Name = "colMessages";
			this.colMessages.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
			// 
			// mInPlaceEditDirection
			// 
			resources.ApplyResources(this.mInPlaceEditDirection, "mInPlaceEditDirection");
			this.mInPlaceEditDirection.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditDirection.Buttons"))))});
			this.mInPlaceEditDirection.Name = "mInPlaceEditDirection";
			this.mInPlaceEditDirection.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.mInPlaceEditDirection.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditDirection_SelectedIndexChanged);
			// 
			// colChannel
			// 
			this.colChannel.AppearanceCell.FontSizeDelta = ((int)(resources.GetObject("colChannel.AppearanceCell.FontSizeDelta")));
			this.colChannel.AppearanceCell.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("colChannel.AppearanceCell.FontStyleDelta")));
			this.colChannel.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colChannel.AppearanceCell.GradientMode")));
			this.colChannel.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colChannel.AppearanceCell.Image")));
			this.colChannel.AppearanceCell.Options.UseTextOptions = true;
			this.colChannel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			resources.ApplyResources(this.colChannel, "colChannel");
			this.colChannel.ColumnEdit = this.mInPlaceEditChannel;
			this.colChannel.FieldName = "Channel";
			this.colChannel.Name = "colChannel";
			// 
			// mInPlaceEditChannel
			// 
			resources.ApplyResources(this.mInPlaceEditChannel, "mInPlaceEditChannel");
			this.mInPlaceEditChannel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditChannel.Buttons"))))});
			this.mInPlaceEditChannel.Name = "mInPlaceEditChannel";
			this.mInPlaceEditChannel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.mInPlaceEditChannel.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditChannel_SelectedIndexChanged);
			// 
			// mSelectedFilterName
			// 
			resources.ApplyResources(this.mSelectedFilterName, "mSelectedFilterName");
			this.mSelectedFilterName.DisplayText = "-";
			this.mSelectedFilterName.Name = "mSelectedFilterName";
			// 
			// mGridControlECUProperties
			// 
			resources.ApplyResources(this.mGridControlECUProperties, "mGridControlECUProperties");
			this.mGridControlECUProperties.DataSource = this.mBindingSourceECUProperties;
			this.mGridControlECUProperties.EmbeddedNavigator.AccessibleDescription = resources.GetString("mGridControlECUProperties.EmbeddedNavigator.AccessibleDescription");
			this.mGridControlECUProperties.EmbeddedNavigator.AccessibleName = resources.GetString("mGridControlECUProperties.EmbeddedNavigator.AccessibleName");
			this.mGridControlECUProperties.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mGridControlECUProperties.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.mGridControlECUProperties.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGridControlECUProperties.EmbeddedNavigator.Anchor")));
			this.mGridControlECUProperties.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGridControlECUProperties.EmbeddedNavigator.BackgroundImage")));
			this.mGridControlECUProperties.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("mGridControlECUProperties.EmbeddedNavigator.BackgroundImageLayout")));
			this.mGridControlECUProperties.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGridControlECUProperties.EmbeddedNavigator.ImeMode")));
			this.mGridControlECUProperties.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("mGridControlECUProperties.EmbeddedNavigator.MaximumSize")));
			this.mGridControlECUProperties.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("mGridControlECUProperties.EmbeddedNavigator.TextLocation")));
			this.mGridControlECUProperties.EmbeddedNavigator.ToolTip = resources.GetString("mGridControlECUProperties.EmbeddedNavigator.ToolTip");
			this.mGridControlECUProperties.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mGridControlECUProperties.EmbeddedNavigator.ToolTipIconType")));
			this.mGridControlECUProperties.EmbeddedNavigator.ToolTipTitle = resources.GetString("mGridControlECUProperties.EmbeddedNavigator.ToolTipTitle");
			this.mGridControlECUProperties.MainView = this.mGridViewECUProperties;
			this.mGridControlECUProperties.Name = "mGridControlECUProperties";
			this.mGridControlECUProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditMessageFlag,
            this.mInPlaceEditDiagnostics,
            this.mInPlaceEditEnabledCBox,
            this.mInPlaceEditDataFieldCBox});
			this.mGridControlECUProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewECUProperties});
			// 
			// mBindingSourceECUProperties
			// 
			this.mBindingSourceECUProperties.DataSource = typeof(JaldaNex.CAN.FilterBlock.IFilterProperty);
			// 
			// mGridViewECUProperties
			// 
			this.mGridViewECUProperties.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUProperties.Appearance.HideSelectionRow.BackColor")));
			this.mGridViewECUProperties.Appearance.HideSelectionRow.FontSizeDelta = ((int)(resources.GetObject("mGridViewECUProperties.Appearance.HideSelectionRow.FontSizeDelta")));
			this.mGridViewECUProperties.Appearance.HideSelectionRow.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mGridViewECUProperties.Appearance.HideSelectionRow.FontStyleDelta")));
			this.mGridViewECUProperties.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUProperties.Appearance.HideSelectionRow.ForeColor")));
			this.mGridViewECUProperties.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridViewECUProperties.Appearance.HideSelectionRow.GradientMode")));
			this.mGridViewECUProperties.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridViewECUProperties.Appearance.HideSelectionRow.Image")));
			this.mGridViewECUProperties.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.mGridViewECUProperties.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.mGridViewECUProperties.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUProperties.Appearance.HorzLine.BackColor")));
			this.mGridViewECUProperties.Appearance.HorzLine.FontSizeDelta = ((int)(resources.GetObject("mGridViewECUProperties.Appearance.HorzLine.FontSizeDelta")));
			this.mGridViewECUProperties.Appearance.HorzLine.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mGridViewECUProperties.Appearance.HorzLine.FontStyleDelta")));
			this.mGridViewECUProperties.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridViewECUProperties.Appearance.HorzLine.GradientMode")));
			this.mGridViewECUProperties.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridViewECUProperties.Appearance.HorzLine.Image")));
			this.mGridViewECUProperties.Appearance.HorzLine.Options.UseBackColor = true;
			this.mGridViewECUProperties.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewECUProperties.Appearance.VertLine.BackColor")));
			this.mGridViewECUProperties.Appearance.VertLine.FontSizeDelta = ((int)(resources.GetObject("mGridViewECUProperties.Appearance.VertLine.FontSizeDelta")));
			this.mGridViewECUProperties.Appearance.VertLine.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mGridViewECUProperties.Appearance.VertLine.FontStyleDelta")));
			this.mGridViewECUProperties.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridViewECUProperties.Appearance.VertLine.GradientMode")));
			this.mGridViewECUProperties.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridViewECUProperties.Appearance.VertLine.Image")));
			this.mGridViewECUProperties.Appearance.VertLine.Options.UseBackColor = true;
			resources.ApplyResources(this.mGridViewECUProperties, "mGridViewECUProperties");
			this.mGridViewECUProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroup,
            this.colName1,
            this.colValue});
			this.mGridViewECUProperties.GridControl = this.mGridControlECUProperties;
			this.mGridViewECUProperties.GroupCount = 1;
			this.mGridViewECUProperties.Name = "mGridViewECUProperties";
			this.mGridViewECUProperties.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.mGridViewECUProperties.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.mGridViewECUProperties.OptionsCustomization.AllowColumnMoving = false;
			this.mGridViewECUProperties.OptionsCustomization.AllowFilter = false;
			this.mGridViewECUProperties.OptionsMenu.EnableColumnMenu = false;
			this.mGridViewECUProperties.OptionsMenu.EnableFooterMenu = false;
			this.mGridViewECUProperties.OptionsMenu.EnableGroupPanelMenu = false;
			this.mGridViewECUProperties.OptionsView.ShowColumnHeaders = false;
			this.mGridViewECUProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.mGridViewECUProperties.OptionsView.ShowGroupPanel = false;
			this.mGridViewECUProperties.OptionsView.ShowIndicator = false;
			this.mGridViewECUProperties.PaintStyleName = "WindowsXP";
			this.mGridViewECUProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.mGridViewECUProperties.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewECUProperties_CustomDrawCell);
			this.mGridViewECUProperties.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewECUProperties_CustomRowCellEditForEditing);
			this.mGridViewECUProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewECUProperties_ShowingEditor);
			this.mGridViewECUProperties.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewECUProperties_FocusedRowChanged);
			this.mGridViewECUProperties.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.mGridViewECUProperties_CustomColumnSort);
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
			// mInPlaceEditMessageFlag
			// 
			resources.ApplyResources(this.mInPlaceEditMessageFlag, "mInPlaceEditMessageFlag");
			this.mInPlaceEditMessageFlag.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditMessageFlag.Buttons"))))});
			this.mInPlaceEditMessageFlag.Name = "mInPlaceEditMessageFlag";
			this.mInPlaceEditMessageFlag.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.mInPlaceEditMessageFlag.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditMessageFlag_SelectedIndexChanged);
			// 
			// mInPlaceEditDiagnostics
			// 
			resources.ApplyResources(this.mInPlaceEditDiagnostics, "mInPlaceEditDiagnostics");
			this.mInPlaceEditDiagnostics.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditDiagnostics.Buttons"))))});
			this.mInPlaceEditDiagnostics.Name = "mInPlaceEditDiagnostics";
			this.mInPlaceEditDiagnostics.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.mInPlaceEditDiagnostics.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditDiagnostics_SelectedIndexChanged);
			// 
			// mInPlaceEditEnabledCBox
			// 
			resources.ApplyResources(this.mInPlaceEditEnabledCBox, "mInPlaceEditEnabledCBox");
			this.mInPlaceEditEnabledCBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditEnabledCBox.Buttons"))))});
			this.mInPlaceEditEnabledCBox.Name = "mInPlaceEditEnabledCBox";
			this.mInPlaceEditEnabledCBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.mInPlaceEditEnabledCBox.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditEnabledCBox_SelectedIndexChanged);
			// 
			// mInPlaceEditDataFieldCBox
			// 
			resources.ApplyResources(this.mInPlaceEditDataFieldCBox, "mInPlaceEditDataFieldCBox");
			this.mInPlaceEditDataFieldCBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditDataFieldCBox.Buttons"))))});
			this.mInPlaceEditDataFieldCBox.Name = "mInPlaceEditDataFieldCBox";
			this.mInPlaceEditDataFieldCBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.mInPlaceEditDataFieldCBox.SelectedIndexChanged += new System.EventHandler(this.mInPlaceEditDataFieldCBox_SelectedIndexChanged);
			// 
			// ECUFilterControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "ECUFilterControl";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mGridControlECUs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mBindingSourceECUs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridViewECUs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDirection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridControlECUProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mBindingSourceECUProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridViewECUProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditMessageFlag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDiagnostics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabledCBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditDataFieldCBox)).EndInit();
			this.ResumeLayout(false);

		}

		private IContainer components;
		private System.Windows.Forms.BindingSource mBindingSourceECUs;
		private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
		private SplitContainer splitContainer1;
		private DevExpress.XtraGrid.GridControl mGridControlECUs;
		private DevExpress.XtraGrid.Views.Grid.GridView mGridViewECUs;
		private DevExpress.XtraGrid.Columns.GridColumn colEnabled;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabled;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colMessages;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditDirection;
		private DevExpress.XtraGrid.Columns.GridColumn colChannel;
		private DevExpress.XtraGrid.GridControl mGridControlECUProperties;
		private DevExpress.XtraGrid.Views.Grid.GridView mGridViewECUProperties;
		private DevExpress.XtraGrid.Columns.GridColumn colGroup;
		private DevExpress.XtraGrid.Columns.GridColumn colName1;
		private DevExpress.XtraGrid.Columns.GridColumn colValue;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditMessageFlag;
		private System.Windows.Forms.BindingSource mBindingSourceECUProperties;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditChannel;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditDiagnostics;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditEnabledCBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditDataFieldCBox;
        private Controls.SelectedItemInfoControl mSelectedFilterName;

		#endregion

		/// <summary>
		/// The constructor fills the property grid with the placeholder properties so it already
		/// shows property names before InitializeView binds any model.
		/// </summary>
		public ECUFilterControl()
		{
			InitializeComponent();
			mPropertyDescriptor = new ECUPropertyDescriptorList();
			foreach (IFilterProperty property in mPropertyDescriptor.Properties)
			{
				mBindingSourceECUProperties.Add(property);
			}
		}

		/// <summary>
		/// Must be called before the control is used; most fields stay null until it runs, and the
		/// command objects it builds are what GetCommands returns.
		/// </summary>
		public void InitializeView(FilterBlockComponent component, TabPage parentControl)
		{
			mComponent = component;
            mParentControl = parentControl;
            mDataExchangeClient = new ECUDataExchangeClient();

			mComponent.OnConfigurationChanged += new EventHandler(mComponent_OnConfigurationChanged);
			// The cast yields null if the configuration is not an ECUControlConfiguration, and
			// later uses of mConfig assume it is not.
			mConfig = mComponent.ComponentConfiguration.GetControlConfiguration(ControlType.ECUControl) as ECUControlConfiguration;

			//Set Tags for the grid columns used to determine the column name in the ECUControlConfiguration
			GridColumn col = mGridViewECUs.Columns.ColumnByFieldName("Enabled");
			// Every ECU column needs a tag here, since AdjustColumnSelection unboxes each column's
			// Tag as FilterColType and a missing tag would throw.
			col.Tag = FilterColType.ECUEnabled;
			col = mGridViewECUs.Columns.ColumnByFieldName("Channel");
			col.Tag = FilterColType.ECUChannel;
			col = mGridViewECUs.Columns.ColumnByFieldName("Name");
			col.Tag = FilterColType.ECUName;
			col = mGridViewECUs.Columns.ColumnByFieldName("Direction");
			col.Tag = FilterColType.ECUMessages;

            //Prepare in place editors
            InitInPlaceEditors();
            
            //Prepare data sources for filters and their properties
            SetGroupIndex(mConfig.GroupIndex);
            // Binds the grid straight to the model list, so the typed binding source assigned in
            // InitializeComponent is no longer the grid's data source.
            mGridControlECUs.DataSource = mComponent.Model.ECUFilters;

            // Prepare ToolTipController
            mToolTipController = new XtraToolTipController();
            mGridControlECUs.ToolTipController = mToolTipController;
            mToolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipController_GetActiveObjectInfo);

			// Starts with exactly the focused row selected, so the property grid and command
			// states match the focus from the first paint.
			mGridViewECUs.ClearSelection();
			mGridViewECUs.SelectRow(mGridViewECUs.FocusedRowHandle);
            mGridViewECUProperties.ExpandAllGroups();
            
			//Add event handlers
            mComponent.Model.ECUFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredECUFilter>.FilterPropertyChangedHandler(ECUFilters_OnFilterPropertyChanged);
            // These three subscriptions keep the grid in step with model changes made from any
            // source, including paste, drag-drop and the add command.
            mComponent.Model.ECUFilters.OnFilterAdded += new GenericFilterList<IConfiguredECUFilter>.FilterAddedHandler(ECUFilters_OnFilterAdded);
            mComponent.Model.ECUFilters.OnFilterRemoved += new GenericFilterList<IConfiguredECUFilter>.FilterRemovedHandler(ECUFilters_OnFilterRemoved);
            mComponent.OnDatabaseChanged += new EventHandler(mComponent_OnDatabaseChanged);
            
			//Prepare menu actions
            mCmdSelectAll = new CmdGeneralAction(TextResources.CMD_SELECT_ALL, delegate(Object param)
            {
                mGridViewECUs.SelectAll();
            });
            mCmdCopy = new CmdGeneralAction(TextResources.CMD_COPY, delegate(Object param)
            {
                // Menu copy takes every selected or focused filter; the command is enabled only
                // when at least one of them has a database connection.
                mFilter2Copy = GetSelectedItems();
            });
            mCmdPaste = new CmdGeneralAction(TextResources.CMD_PASTE, delegate(Object param)
            {
                mComponent.Model.CreateClonedFilters(mFilter2Copy);
            });
            mCmdAddFromDatabase = new CmdAddECUFilter(delegate(CmdAddECUFilter.ActionParams parms)
            {
                mComponent.Model.CreateECUFilter(parms.ecuName, parms.dbName, parms.nwName);
            }, mComponent);
            mCmdDelete = new CmdGeneralAction(TextResources.CMD_DELETE, delegate(Object param)
            {
                if (Utils.GetUserConfimationForDeletion(this)) 
                {
                    DeleteSelectedFilters();
                }
            });
			// Both grouping commands receive the current group index; 0 means no grouping and 1
			// means grouping by channel, matching SetGroupIndex.
			mCmdGroupNone = new CmdSetViewGroup(CommandHandlerSetGroup, mConfig.GroupIndex, 0, TextResources.CMD_GROUP_NONE);
			mCmdGroupChannel = new CmdSetViewGroup(CommandHandlerSetGroup, mConfig.GroupIndex, 1, TextResources.CMD_GROUP_CHANNEL);
			mCmdActivateSelected = new CmdGeneralAction(TextResources.CMD_ACTIVATE, delegate(Object _) { SetFilterEnabled(true, GetSelectedItems()); });
			mCmdDeactivateSelected = new CmdGeneralAction(TextResources.CMD_DEACTIVATE, delegate(Object _) { SetFilterEnabled(false, GetSelectedItems()); });
			mCmdActivateAll = new CmdGeneralAction(TextResources.CMD_ACTIVATE_ALL, delegate(Object _) { SetFilterEnabled(true, GetItems()); });
			mCmdDeactivateAll = new CmdGeneralAction(TextResources.CMD_DEACTIVATE_ALL, delegate(Object _) { SetFilterEnabled(false, GetItems()); });
			// The column dialog edits mConfig's column list through this view; on OK visibility is
			// reapplied and the model is marked dirty so the change is saved.
			mCmdColumnConfig = new CmdGeneralAction(TextResources.CMD_COLUMN_CONFIG, delegate(Object param)
			{
				ColumnConfigurationWindow configWnd = new ColumnConfigurationWindow(mComponent, this);
				if (configWnd.ShowDialog() == DialogResult.OK)
				{
					AdjustColumnSelection();
                    mComponent.Model.SetDataDirty();
				}
			});
            
            // Prepare multi select edit service
            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGridViewECUs, new GridColumn[] { colEnabled, colChannel, colMessages });

			// Applies the configured column visibility once the column tags are in place.
			AdjustColumnSelection();
        }

        /// <summary>
        /// Supplies a tooltip only for ECU data cells when no other tooltip is set: the
        /// lost-connection text if the filter has no database connection, otherwise the filter's
        /// name.
        /// </summary>
        private void mToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null && e.SelectedControl == mGridControlECUs)
            {
                GridView info = mGridControlECUs.FocusedView as GridView;
                GridHitInfo hitInfo = info.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.InRowCell)
                {
                    IConfiguredECUFilter filter = GetECUByRowHandle(hitInfo.RowHandle);
                    if (filter != null)
                    {
                        // The id combines row handle and column so moving to another cell counts
                        // as a new tooltip object and the text is refreshed.
                        string toolTipId = hitInfo.RowHandle.ToString() + " - " + hitInfo.Column.ToString();
                        if (!filter.HasDBConnection())
                        {
                            String str = TextResources.STR_OBJECT_LOSTDBCONNECTION;
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(toolTipId, str);
                            return;
                        }

                        string tooltipString = filter.Name;
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(toolTipId, tooltipString);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a grouping command; both commands are updated afterwards even if the index did
        /// not change so their checked state stays consistent.
        /// </summary>
        private void CommandHandlerSetGroup(Object param)
        {
            int index = (int)param;
            if (index != mConfig.GroupIndex)
            {
                SetGroupIndex(index);
            }
            mCmdGroupNone.CurrentGroupIndex = mConfig.GroupIndex;
            mCmdGroupChannel.CurrentGroupIndex = mConfig.GroupIndex;
        }

		/// <summary>
		/// Drops the removed filter from the copy buffer so a later paste cannot clone it, then
		/// resets selection and the property grid.
		/// </summary>
		void ECUFilters_OnFilterRemoved(object sender, IConfiguredECUFilter data)
		{
            mFilter2Copy.Remove(data);
			mGridViewECUs.ClearSelection();
            mGridControlECUs.RefreshDataSource();
            UpdatePropertiesViewSelectedItem();
		}

        /// <summary>
        /// Selects, focuses and scrolls to the new filter. Row handles are taken from the model
        /// index, since grouping can make handles differ from list positions.
        /// </summary>
        void ECUFilters_OnFilterAdded(object sender, IConfiguredECUFilter data) 
        {
            mGridControlECUs.RefreshDataSource();
            int index = mComponent.Model.ECUFilters.IndexOf(data);

            mGridViewECUs.MakeRowVisible(mGridViewECUs.GetRowHandle(index), false);
            mGridViewECUs.ClearSelection();
            mGridViewECUs.SelectRow(mGridViewECUs.GetRowHandle(index));
			mGridViewECUs.FocusedRowHandle = mGridViewECUs.GetRowHandle(index);
			UpdatePropertiesViewSelectedItem();
		}

		/// <summary>
		/// Refreshes the row of the changed filter; a filter no longer in the list gives -1 and is
		/// skipped.
		/// </summary>
		void ECUFilters_OnFilterPropertyChanged(object sender, IConfiguredECUFilter data, string property)
		{
			int index = mComponent.Model.ECUFilters.IndexOf(data);
			if (index != -1)
			{
				mGridViewECUs.RefreshRow(mGridViewECUs.GetRowHandle(index));
				UpdatePropertiesViewSelectedItem();
			}
            //Refresh grouping if ecu filter's channel is changed
            if (mConfig.GroupIndex == 1 && property == "Channel") 
            {
                // When grouped by channel, a channel change moves the row to another group, so
                // grouping is rebuilt; a single selected row is remembered by data-source index
                // because its row handle changes during regrouping.
                ICollection<int> rowHandles = Helper.GetSelectedAndFocusedRowsHandles(mGridViewECUs);

                int dataSourceIndex = -1;
                if (rowHandles.Count == 1) 
                {
                    IEnumerator<int> enm = rowHandles.GetEnumerator();
                    enm.MoveNext();
                    dataSourceIndex = mGridViewECUs.GetDataSourceRowIndex(enm.Current);
                }

                // Clearing grouping first lets SetGroupIndex apply channel grouping again from
                // scratch.
                mGridViewECUs.ClearGrouping();                
                SetGroupIndex(mConfig.GroupIndex);

                // With several or no selected rows the index stays -1 and no selection is
                // restored.
                if (dataSourceIndex != -1)
                {
                    mGridViewECUs.ClearSelection();
                    mGridViewECUs.SelectRow(mGridViewECUs.GetRowHandle(dataSourceIndex));
                }
            }
		}

		/// <summary>
		/// After a database change, copied filters that lost their connection are removed and any
		/// open editor in either grid is closed.
		/// </summary>
		void mComponent_OnDatabaseChanged(object sender, EventArgs e)
		{
            ValidateCopiedFiltersList();
            mGridViewECUs.CloseEditor();
            mGridViewECUProperties.CloseEditor();
        }

        /// <summary>
        /// The channel count may have changed, so the default channel list is rebuilt as 1 to N;
        /// for example 3 configured channels give the items "1", "2", "3".
        /// </summary>
        private void mComponent_OnConfigurationChanged(object sender, EventArgs e)
        {
            ValidateCopiedFiltersList();
            mInPlaceEditChannel.Items.Clear();
            for (int chn = 1; chn <= mComponent.GetConfiguredChannels(); chn++)
            {
                mInPlaceEditChannel.Items.Add(chn.ToString());
            }
            UpdatePropertiesViewSelectedItem();
        }

        /// <summary>
        /// Keeps only copied filters that still have a database connection, so paste never clones a
        /// disconnected filter.
        /// </summary>
        private void ValidateCopiedFiltersList() 
        {
            mFilter2Copy.RemoveAll(delegate(IConfiguredFilter filter) {
                return !((IConfiguredECUFilter)filter).HasDBConnection();
            });
        }

		/// <summary>
		/// Fills the fixed choice lists once; the channel editor's default list here is replaced
		/// per filter when a channel cell is edited.
		/// </summary>
		private void InitInPlaceEditors()
		{
			mInPlaceEditDirection.Items.AddRange(Direction.GetValues());
            mInPlaceEditDiagnostics.Items.AddRange(FilterFlag.GetValues());
			mInPlaceEditMessageFlag.Items.AddRange(MessageFlag.GetValues());
			mInPlaceEditEnabledCBox.Items.AddRange(new string[] { TextResources.TEXT_PROP_NAME_ENABLED_YES, TextResources.TEXT_PROP_NAME_ENABLED_NO });
			mInPlaceEditDataFieldCBox.Items.AddRange(DataFieldFlag.GetValues());
			for (int i = 1; i <= mComponent.GetConfiguredChannels(); i++)
			{
				mInPlaceEditChannel.Items.Add(i.ToString());
			}
		}

		/// <summary>
		/// Reloads the channel editor with the focused filter's valid channels in ascending order,
		/// e.g. valid channels 3, 1, 2 become 1, 2, 3.
		/// </summary>
		private void InitInPlaceEditorChannel()
		{
			IConfiguredECUFilter filter = GetSelectedItem(mGridViewECUs.FocusedRowHandle);
			if (filter == null)
			{
				return;
			}

			// Remove all available channels and add new list
			mInPlaceEditChannel.Items.Clear();
			List<ushort> validChannels = filter.ValidChannels();
            // A filter with no valid channels gets a list holding only its current channel.
            if (validChannels.Count <= 0) 
            {
                mInPlaceEditChannel.Items.Add(filter.Channel);
                return;
            }
            validChannels.Sort();
			mInPlaceEditChannel.Items.AddRange(validChannels.ToArray());

        }

		/// <summary>
		/// Returns every ECU filter in model order, whether or not it has a database connection.
		/// </summary>
		public List<IConfiguredFilter> GetItems()
		{
			List<IConfiguredFilter> items = new List<IConfiguredFilter>();
			foreach (IConfiguredECUFilter filter in mComponent.Model.ECUFilters)
			{
				items.Add(filter);
			}
            return items;
		}

        /// <summary>
        /// Filters count as active here when they have a database connection; their Enabled flag is
        /// not checked.
        /// </summary>
        public List<IConfiguredFilter> GetActiveItems()
        {
            List<IConfiguredFilter> items = new List<IConfiguredFilter>();
            foreach (IConfiguredECUFilter filter in mComponent.Model.ECUFilters)
            {
                if (filter.HasDBConnection())
                    items.Add(filter);
            }
            return items;
        }

        public List<IConfiguredFilter> GetSelectedItems()
        {
            return Utils.GetSelectedOrFocusedGridRowItems(mGridViewECUs);
        }

        /// <summary>
        /// Same selection as GetSelectedItems, narrowed to filters with a database connection; used
        /// by Ctrl+C.
        /// </summary>
        public List<IConfiguredFilter> GetSelectedActiveItems()
		{
            List<IConfiguredFilter> items = new List<IConfiguredFilter>();
            IConfiguredECUFilter tmp;
            List<IConfiguredFilter> selectedItems = Utils.GetSelectedOrFocusedGridRowItems(mGridViewECUs);
            foreach (IConfiguredFilter filter in selectedItems)
            {
                tmp = (IConfiguredECUFilter)filter;
                if (tmp.HasDBConnection())
                    items.Add(filter);
            }
            return items;
		}

        /// <summary>
        /// The target row is computed before deletion, because row handles shift once the model
        /// removes rows; a negative result leaves selection to the removal handler.
        /// </summary>
        private void DeleteSelectedFilters() 
        {
            int firstSelectedRowHandle = Helper.GetTargetHandleAfterDeletion(mGridViewECUs);
            mComponent.Model.DeleteFilters(Helper.GetSelectedGridRowItems(mGridViewECUs), true);

            if (firstSelectedRowHandle >= 0)
            {
                mGridViewECUs.SelectRow(firstSelectedRowHandle);
                mGridViewECUs.FocusedRowHandle = firstSelectedRowHandle;
            }
        }

		/// <summary>
		/// Index 1 groups by the Channel column; any other value clears all grouping. The value is
		/// stored in mConfig and all groups are expanded.
		/// </summary>
		public void SetGroupIndex(int index)
		{
			if (index == 1)
			{
				foreach (GridColumn column in mGridViewECUs.Columns)
					column.GroupIndex = -1;
                
				colChannel.GroupIndex = 0;
			}
			else
			{
				foreach (GridColumn column in mGridViewECUs.Columns)
					column.GroupIndex = -1;
			}
			mConfig.GroupIndex = index;
			mGridViewECUs.ExpandAllGroups();
        }

		public int GetGroupIndex()
		{
            return mConfig.GroupIndex;
		}

		/// <summary>
		/// Returns null for handles that do not map to an ECU filter, such as group rows.
		/// </summary>
		private IConfiguredECUFilter GetSelectedItem(int focusedRowHandle)
		{
			return mGridViewECUs.GetRow(focusedRowHandle) as IConfiguredECUFilter;
		}

        private void mGridViewECUs_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			UpdatePropertiesViewSelectedItem();
		}

        /// <summary>
        /// Update properties view for currently selected or focused row.
        /// </summary>
		private void UpdatePropertiesViewSelectedItem()
        {
            if (Helper.GetSelectedRowsCount(mGridViewECUs) > 1)
            {
                UpdatePropertiesView(null);
                return;
            }

            List<IConfiguredFilter> items = GetSelectedItems();
			IConfiguredECUFilter filter = (items.Count > 0) ? items[0] as IConfiguredECUFilter : null;
			UpdatePropertiesView(filter);
		}

		/// <summary>
		/// Rebuilds the property list for the given filter while keeping the property grid's
		/// focused row and scroll position.
		/// </summary>
		private void UpdatePropertiesView(IConfiguredECUFilter item)
		{
			int oldTopRow = mGridViewECUProperties.TopRowIndex;

			// When nothing is selected the focused row handle is used, so selectedRows[0] is
			// always defined when focus is restored below.
			int[] selectedRows = mGridViewECUProperties.GetSelectedRows();
			if (selectedRows.Length == 0) 
            {
				selectedRows = new int[] { mGridViewECUProperties.FocusedRowHandle };
			}
			
			// Clearing and refilling the binding source replaces the rows, so the saved focus and
			// top row are reapplied afterwards by handle and index.
			mBindingSourceECUProperties.Clear();

			if (item != null) 
            {
				mSelectedFilterName.DisplayText = item.Name;
				foreach (IFilterProperty property in item.GetProperties())
				{
					mBindingSourceECUProperties.Add(property);
				}
			}
			else 
            {
				mSelectedFilterName.DisplayText = "-";
				foreach (IFilterProperty property in mPropertyDescriptor.Properties)
				{
					mBindingSourceECUProperties.Add(property);
				}
			}

			mGridViewECUProperties.RefreshData();
			mGridViewECUProperties.ExpandAllGroups();
			mGridViewECUProperties.Invalidate();
			mGridViewECUProperties.FocusedRowHandle = selectedRows[0];
			// A negative saved top row is not reapplied.
			if (oldTopRow >= 0) 
            {
				mGridViewECUProperties.TopRowIndex = oldTopRow;
			}
        }

		#region IFilterControlView Members

		public ControlType Type
		{
			get { return ControlType.ECUControl; }
		}

		public string DisplayText
		{
			get { return TextResources.TEXT_ECU_FILTER; }
		}

		public int ImageIndex
		{
			get { return 1; }
		}

		public Control ParentControl
		{
			get { return mParentControl; }
		}

        /// <summary>
        /// Recomputes every command's enabled state on each call, then appends the commands for the
        /// requested group and menu type; returns false when nothing applies.
        /// </summary>
        public bool GetCommands(List<IMenuCommand> commands, CommandMenuType menuType, CommandMenuGroup menuGroup)
        {
            mCmdSelectAll.Enabled = GetItems().Any();
            bool isAnySelectedItemActive = IsAnySelectedItemActive();
			// True when any filter in the model has a database connection, whether or not it is
			// selected; it enables the activate-all and deactivate-all commands.
			bool allActiveItemsAreSelected = GetActiveItems().Any();

			mCmdDelete.Enabled = isAnySelectedItemActive;
            mCmdCopy.Enabled = isAnySelectedItemActive;
            mCmdActivateSelected.Enabled = isAnySelectedItemActive;
            mCmdDeactivateSelected.Enabled = isAnySelectedItemActive;

            mCmdActivateAll.Enabled = allActiveItemsAreSelected;
            mCmdDeactivateAll.Enabled = allActiveItemsAreSelected;

            mCmdPaste.Enabled = mFilter2Copy.Any();

            // An Edit request with an unknown menu type returns false after the add command and a
            // separator have already been appended to the list.
            if (menuGroup == CommandMenuGroup.Edit) 
            {
                commands.Add(mCmdAddFromDatabase);
                commands.Add(MenuCommands.Separator);
                switch (menuType)
                {
                    case CommandMenuType.ContextMenu:
                        commands.Add(mCmdActivateSelected);
                        commands.Add(mCmdDeactivateSelected);
                        commands.Add(mCmdSelectAll);
                        break;
                    case CommandMenuType.ToolbarMenu:
                        commands.Add(mCmdActivateAll);
                        commands.Add(mCmdDeactivateAll);
                        commands.Add(mCmdSelectAll);
                        break;
                    default:
                        return false;
                }
                commands.Add(MenuCommands.Separator);
                commands.Add(mCmdCopy);
                commands.Add(mCmdPaste);
                commands.Add(mCmdDelete);
                return true;
            }

            if (menuGroup == CommandMenuGroup.View)
            {
                commands.Add(MenuCommands.Separator);
                commands.Add(mCmdGroupNone);
                commands.Add(mCmdGroupChannel);
                commands.Add(MenuCommands.Separator);

                commands.Add(mCmdColumnConfig);
                
                return true;
            }

            return false;
        }

		/// <summary>
		/// Lists enabled, connected filters grouped by channel in ascending channel order. Example:
		/// A on channel 1, B on 2, C on 1 gives "CAN1 (A, C); CAN2 (B)".
		/// </summary>
		public string GetOverviewText()
		{
			StringBuilder overview = new StringBuilder();

            SortedDictionary<int, List<IConfiguredECUFilter>> channelFilterMap = new SortedDictionary<int, List<IConfiguredECUFilter>>();
			foreach (IConfiguredECUFilter filter in mComponent.Model.ECUFilters)
			{
				// Disabled filters and filters without a database connection are left out of the
				// overview.
				if (filter.Enabled == false || filter.HasDBConnection() == false)
				{
					continue;
				}
				if (!channelFilterMap.ContainsKey(filter.Channel))
				{
                    List<IConfiguredECUFilter> tmp = new List<IConfiguredECUFilter>();
					channelFilterMap.Add(filter.Channel, tmp);
				}
				channelFilterMap[filter.Channel].Add(filter);
			}

            foreach (KeyValuePair<int, List<IConfiguredECUFilter>> entry in channelFilterMap)
            {
                overview.Append("CAN" + entry.Key + " (");
                foreach (IConfiguredECUFilter filter in entry.Value)
                {
                    overview.Append(filter.Name);
                    overview.Append(", ");
                }
                // Every map entry holds at least one filter, so this trims the ", " after that
                // channel's last name.
                if (overview.Length > 0)
                {
                    overview.Length -= 2; // Remove last ", "
                }
                overview.Append("); ");
            }
            // Trims the "; " after the last channel; with no qualifying filters the result is an
            // empty string.
            if (overview.Length > 0)
			{
				overview.Length -= 2; // Remove last "; "
			}

			return overview.ToString();
		}

		public List<IConfiguredColumn> GetColumns()
		{
			return mConfig.ColumnConfig;
		}

		/// <summary>
		/// Unknown column types leave both outputs as empty strings.
		/// </summary>
		public void GetColumnInfo(FilterColType type, out string colName, out string colDescription)
		{
			colName = "";
			colDescription = "";
			switch (type)
			{
                case FilterColType.ECUEnabled:
					colName = TextResources.TEXT_PROP_NAME_ENABLED;
					colDescription = TextResources.TEXT_DESCRIPTION_ENABLED;
					break;
                case FilterColType.ECUName:
					colName = TextResources.TEXT_PROP_NAME_ECU;
					colDescription = TextResources.TEXT_DESCRIPTION_ECU_NAME;
					break;
                case FilterColType.ECUMessages:
					colName = TextResources.TEXT_PROP_NAME_MESSAGES;
					colDescription = TextResources.TEXT_DESCRIPTION_ECU_MESSAGES;
					break;
                case FilterColType.ECUChannel:
					colName = TextResources.TEXT_PROP_NAME_CHANNEL;
					colDescription = TextResources.TEXT_DESCRIPTION_CHANNEL;
					break;
			}
		}

		public void GetSchemas(out FilterSchemaType defaultSchema, out ReadOnlyCollection<FilterSchemaType> supportedSchemas)
        {
            defaultSchema = mComponent.ComponentConfiguration.SchemaType;
            supportedSchemas = mSupportedSchemas; 
        }

        /// <summary>
        /// Only the CAN schema has a name and default columns; any other schema gets an empty name
        /// and an empty column list.
        /// </summary>
        public void GetSchemaInfo(FilterSchemaType schema, out string schemaName, out ReadOnlyCollection<FilterColType> defaultColumns)
		{
            schemaName = "";
            defaultColumns = new ReadOnlyCollection<FilterColType>(new List<FilterColType>());

            switch (schema)
            {
                case FilterSchemaType.CAN:
                    schemaName = TextResources.TEXT_SCHEMA_TYPE_CAN;
                    defaultColumns = new ReadOnlyCollection<FilterColType>(new List<FilterColType> 
                        { FilterColType.ECUEnabled, FilterColType.ECUName, FilterColType.ECUMessages, FilterColType.ECUChannel });
                    break;
                default:
                    break;
            }
		}

		#endregion

		/// <summary>
		/// A column stays visible when the configuration has no entry for its type, and otherwise
		/// follows that entry's Visible flag.
		/// </summary>
		private void AdjustColumnSelection()
		{
			List<IConfiguredColumn> columnConfig = GetColumns();
			
            foreach (GridColumn col in mGridViewECUs.Columns)
			{
                IConfiguredColumn tableCol = columnConfig.Find(param => param.Type == (FilterColType)col.Tag);
				col.Visible = (tableCol == null || tableCol.Visible);
			}
		}

		/// <summary>
		/// Blocks editing of ECU cells for a filter without a database connection or without any
		/// valid channel; with no filter under focus nothing is blocked.
		/// </summary>
		private void mGridViewECUs_ShowingEditor(object sender, CancelEventArgs e)
		{
			IConfiguredECUFilter filter = GetSelectedItem(mGridViewECUs.FocusedRowHandle);
			if (filter == null) 
			{
				return;
			}

			if (filter.HasDBConnection() == false) 
			{
				e.Cancel = true;
			}

			if (filter.ValidChannels().Count <= 0) 
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Only the Channel column gets the per-filter channel list; other columns keep their own
		/// editors.
		/// </summary>
		private void mGridViewECUs_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			if (mGridViewECUs.FocusedColumn.Name != "colChannel") 
			{
				return;
			}
			InitInPlaceEditorChannel();
			e.RepositoryItem = mInPlaceEditChannel;
		}

		private void mGridViewECUs_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			IConfiguredECUFilter filter = GetSelectedItem(e.RowHandle);
			if (filter != null)
			{
				Drawing.DrawECUFilterCell(filter, e);
			}
		}

		/// <summary>
		/// In the value column, read-only properties are never editable, and no property can be
		/// edited while the focused filter has no valid channel.
		/// </summary>
		private void mGridViewECUProperties_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (mGridViewECUProperties.FocusedColumn.Name == "colValue") 
            {
				IFilterProperty filterProperty = mBindingSourceECUProperties[mGridViewECUProperties.GetDataSourceRowIndex(mGridViewECUProperties.FocusedRowHandle)] as IFilterProperty;
                if (filterProperty != null && filterProperty.ReadOnly)
                {
                    e.Cancel = true;
                    return;
                }

				IConfiguredECUFilter filter = GetSelectedItem(mGridViewECUs.FocusedRowHandle);
                if (filter == null)
                {
                    return;
                }

				if (filter.ValidChannels().Count <= 0) 
                {
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Picks the value editor by comparing the property's display name with localized resource
		/// strings; message flags are matched by group instead. A property matching none of these
		/// keeps the column's default editor.
		/// </summary>
		private void mGridViewECUProperties_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			if (mGridViewECUProperties.FocusedColumn.Name == "colValue")
			{
				IFilterProperty filterProperty = mBindingSourceECUProperties[mGridViewECUProperties.GetDataSourceRowIndex(mGridViewECUProperties.FocusedRowHandle)] as IFilterProperty;
                if (filterProperty != null && !filterProperty.ReadOnly)
                {
                    if (filterProperty.DisplayName == TextResources.TEXT_PROP_NAME_CHANNEL)
                    {
                        InitInPlaceEditorChannel();
                        e.RepositoryItem = mInPlaceEditChannel;
                    }
                    else if (filterProperty.DisplayName == TextResources.TEXT_PROP_NAME_ENABLED)
                    {
                        e.RepositoryItem = mInPlaceEditEnabledCBox;
                    }
                    else if (filterProperty.DisplayName == TextResources.TEXT_PROP_NAME_DIAGNOSTIC_EVENTS)
                    {
                        e.RepositoryItem = mInPlaceEditDiagnostics;
                    }
                    else if (filterProperty.DisplayName == TextResources.TEXT_PROP_NAME_MESSAGES)
                    {
                        e.RepositoryItem = mInPlaceEditDirection;
                    }
                    else if (filterProperty.Group == TextResources.TEXT_PROP_GROUP_MESSAGE_FLAGS)
                    {
                        e.RepositoryItem = mInPlaceEditMessageFlag;
                    }
                    else if (filterProperty.DisplayName == TextResources.TEXT_PROP_NAME_DATA_FIELD)
                    {
                        e.RepositoryItem = mInPlaceEditDataFieldCBox;
                    }
                }
			}
		}

		/// <summary>
		/// Reports every pair of group values as equal, so the ascending sort on colGroup adds no
		/// ordering of its own by group name.
		/// </summary>
		private void mGridViewECUProperties_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
            if (e.Column.FieldName == "Group")
            {
                e.Result = 0;
                e.Handled = true;
            }
		}

		private void mGridViewECUProperties_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			IFilterProperty filterProperty = mBindingSourceECUProperties[mGridViewECUProperties.GetDataSourceRowIndex(e.RowHandle)] as IFilterProperty;
            if (filterProperty != null)
            {
                Drawing.DrawFilterPropertyCell(filterProperty, e);
            }
		}

		private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
            Utils.InitializeContextMenuEdit(this, mContextMenuStrip, e);
		}

		/// <summary>
		/// Direction and channel editors are used in both grids, so the new value is posted in both
		/// as soon as the selection changes instead of when the editor closes.
		/// </summary>
		private void mInPlaceEditDirection_SelectedIndexChanged(object sender, EventArgs e)
		{
			mGridViewECUs.PostEditor();
			mGridViewECUProperties.PostEditor();
		}

		private void mInPlaceEditChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			mGridViewECUs.PostEditor();
			mGridViewECUProperties.PostEditor();
        }

        /// <summary>
        /// Posting at once commits the check box state without waiting for focus to leave the cell.
        /// </summary>
        private void mInPlaceEditEnabled_CheckedChanged(object sender, EventArgs e)
        {
            mGridViewECUs.PostEditor();
        }

        private void mInPlaceEditMessageFlag_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewECUProperties.PostEditor();
        }

        private void mInPlaceEditDiagnostics_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewECUProperties.PostEditor();
        }

		private void mInPlaceEditEnabledCBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			mGridViewECUProperties.PostEditor();
		}

        private void mInPlaceEditDataFieldCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGridViewECUProperties.PostEditor();
        }

		/// <summary>
		/// Commits and closes any open editor in both grids so pending edits reach the model, for
		/// example before the configuration is read.
		/// </summary>
		public void PostEditors()
		{
			mGridViewECUs.PostEditor();
			mGridViewECUs.CloseEditor();
			mGridViewECUProperties.PostEditor();
			mGridViewECUProperties.CloseEditor();
		}

        /// <summary>
        /// DragOver fires repeatedly; only the first event of a drag validates the data and sets
        /// the effect, and later events keep that effect.
        /// </summary>
        private void mGridControlECUs_DragOver(object sender, DragEventArgs e)
        {
            if (mIsDragOver == true) 
            {
                return;
            }
            mIsDragOver = true;
            IDataObject dataObject = (DataObject)e.Data;
            e.Effect = (IsValidDropData(dataObject)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void mGridControlECUs_DragLeave(object sender, EventArgs e)
        {
            mIsDragOver = false;
        }

        /// <summary>
        /// Creates filters from the symbols parsed during DragOver rather than from the drop
        /// event's data; entries without an item are skipped.
        /// </summary>
        private void mGridControlECUs_DragDrop(object sender, DragEventArgs e)
        {
            mIsDragOver = false;
            foreach (ECUDataExchangeInfo info in mDataExchangeClient.DropedSymbols)
            {
                if (info.Item != null)
                {
                    mComponent.Model.CreateECUFilter(info.Item.NodeName, info.Item.DatabaseName, info.Item.NetworkName);
                }
            }
        }

        /// <summary>
        /// Accepts two transfer formats, parses them into mDataExchangeClient, and reports the data
        /// valid only when at least one symbol was parsed.
        /// </summary>
        private Boolean IsValidDropData(IDataObject data)
        {
            int format = DragAndDrop.ExtractTransferFormat(data);
            if (2 == format || TransferFormat.LIST == format)
            {
                DragAndDrop.Drop(data, mDataExchangeClient);
                if (mDataExchangeClient.DropedSymbols.Count == 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Non-ECU filters and filters without a database connection are left unchanged.
        /// </summary>
        private void SetFilterEnabled(bool enabled, List<IConfiguredFilter> filters)
		{
			foreach (IConfiguredECUFilter filter in filters.OfType<IConfiguredECUFilter>())
			{
				if (filter.HasDBConnection())
				{
					filter.Enabled = enabled;
				}
			}
		}

		/// <summary>
		/// Group rows map to a negative data-source index and return null, as does an empty model
		/// list.
		/// </summary>
		private IConfiguredECUFilter GetECUByRowHandle(int rowHandle)
		{
			int rowIndex = mGridViewECUs.GetDataSourceRowIndex(rowHandle);
            if (mComponent.Model.ECUFilters.Count > 0 && rowIndex >= 0)
			{
                return mComponent.Model.ECUFilters[rowIndex];
			}
			return null;
		}

		/// <summary>
		/// Negative handles return null. The lookup itself reads the focused row handle; the only
		/// caller passes that same handle.
		/// </summary>
		private IFilterProperty GetPropertyByRowHandle(int rowHandle)
		{
			if (rowHandle < 0)
			{
				return null;
            }
            int rowIndex = mGridViewECUProperties.GetDataSourceRowIndex(rowHandle);
            if (rowIndex >= 0)
			{
				return mBindingSourceECUProperties[mGridViewECUProperties.GetDataSourceRowIndex(mGridViewECUProperties.FocusedRowHandle)] as IFilterProperty;
			}
			return null;
		}

		/// <summary>
		/// True when at least one selected or focused filter has a database connection, e.g.
		/// selecting one connected and one disconnected filter gives true.
		/// </summary>
		private bool IsAnySelectedItemActive()
		{
			List<IConfiguredFilter> activeItems = GetActiveItems();
            if (!activeItems.Any())
                return false;

			List<IConfiguredFilter> selectedFilters = GetSelectedItems();

			if (!selectedFilters.Any())
				return false;

			return selectedFilters.Exists(filter => activeItems.Contains(filter));
		}

		/// <summary>
		/// For a filter without a database connection the editable columns can no longer take
		/// focus; the name column is never focusable.
		/// </summary>
		private void mGridViewECUs_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{			
			//Disable editors if ECU has no database connection
			IConfiguredECUFilter ecu = GetECUByRowHandle(mGridViewECUs.FocusedRowHandle);
			if (ecu != null)
			{
				colEnabled.OptionsColumn.AllowFocus = ecu.HasDBConnection();
				colMessages.OptionsColumn.AllowFocus = ecu.HasDBConnection();
				colChannel.OptionsColumn.AllowFocus = ecu.HasDBConnection();
			}
		}

		/// <summary>
		/// Check box columns open their editor on mouse down so the press itself reaches the check
		/// box; all other columns open on mouse up.
		/// </summary>
		private void mGridViewECUs_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
            if (e.FocusedColumn == null)
                return;

            if (e.FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)
			    mGridViewECUs.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            else
                mGridViewECUs.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;

		}

		/// <summary>
		/// The value column can take focus only for properties that are not read-only.
		/// </summary>
		private void mGridViewECUProperties_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			IFilterProperty filterProperty = GetPropertyByRowHandle(mGridViewECUProperties.FocusedRowHandle);
            if (filterProperty != null)
            {
			    colValue.OptionsColumn.AllowFocus = !filterProperty.ReadOnly;
            }
        }

		private void mGridControlECUs_KeyDown(object sender, KeyEventArgs e)
		{
            // Delete asks for confirmation first, like the menu's delete command.
            if (e.KeyCode == Keys.Delete) //Delete
			{
                    if (Utils.GetUserConfimationForDeletion(this)) 
                    {
                        DeleteSelectedFilters();
                    }              
			}
            else if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C: // copy
                        // Ctrl+C copies only connected filters and leaves the previous buffer
                        // untouched when none of the selected filters is connected.
                        if (IsAnySelectedItemActive())
                        {
                            mFilter2Copy = GetSelectedActiveItems();
                        }
                        // Suppressing the key press stops the grid from also handling the
                        // shortcut.
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.V: // paste
                        // Ctrl+V clones the buffer whatever its contents, unlike the menu paste,
                        // which is disabled when the buffer is empty.
                        mComponent.Model.CreateClonedFilters(mFilter2Copy);
                        e.SuppressKeyPress = true;
                        break;
                }
            }
		}

        /// <summary>
        /// Mouse and cell-change events are forwarded so the multi-select service can apply an edit
        /// to several selected rows.
        /// </summary>
        private void mGridViewECUs_MouseDown(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseDown(e);
        }

        private void mGridViewECUs_MouseUp(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseUp(e);
        }

        private void mGridViewECUs_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            mMultiSelectEditService.CellValueChanged(e);
        }

        /// <summary>
        /// The tooltip controller is not in the components container, so it is unsubscribed and
        /// disposed separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mToolTipController != null)
            {
                mToolTipController.GetActiveObjectInfo -= mToolTipController_GetActiveObjectInfo;
                mToolTipController.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
	}
}
