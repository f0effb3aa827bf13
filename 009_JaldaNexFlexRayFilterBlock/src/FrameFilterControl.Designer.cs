using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.FlexRay.FilterBlock.Controls;
using JaldaNex.FlexRay.FilterBlock.Utils;

namespace JaldaNex.FlexRay.FilterBlock 
{
   partial class FrameFilterControl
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FrameFilterControl ) );
         this.splitContainer1 = new System.Windows.Forms.SplitContainer();
         this.mGridControlFrames = new DevExpress.XtraGrid.GridControl();
         this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
         this.mBindingSourceFrames = new System.Windows.Forms.BindingSource( this.components );
         this.mGridViewFrames = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
         this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
         this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
         this.colTiming = new DevExpress.XtraGrid.Columns.GridColumn();
         this.colSendNode = new DevExpress.XtraGrid.Columns.GridColumn();
         this.colNF = new DevExpress.XtraGrid.Columns.GridColumn();
         this.mInPlaceEditNullframeFlag = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
         this.colChannelMask = new DevExpress.XtraGrid.Columns.GridColumn();
         this.mInPlaceEditChannelMask = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
         this.colChannel = new DevExpress.XtraGrid.Columns.GridColumn();
         this.mInPlaceEditChannel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
         this.mSelectedFilterName = new JaldaNex.FlexRay.FilterBlock.Controls.SelectedItemInfoControl();
         this.mGridControlFrameProperties = new DevExpress.XtraGrid.GridControl();
         this.mGridViewFrameProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
         this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
         this.mInPlaceEditFrameFlag = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
         this.mInPlaceEditSlots = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
         this.mInPlaceEditCycleRepetition = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
         ( ( System.ComponentModel.ISupportInitialize )( this.splitContainer1 ) ).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         ( ( System.ComponentModel.ISupportInitialize )( this.mGridControlFrames ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mBindingSourceFrames ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mGridViewFrames ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditEnabled ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditNullframeFlag ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditChannelMask ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditChannel ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mGridControlFrameProperties ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mGridViewFrameProperties ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditFrameFlag ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditSlots ) ).BeginInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditCycleRepetition ) ).BeginInit();
         this.SuspendLayout();
         // 
         // splitContainer1
         // 
         resources.ApplyResources( this.splitContainer1, "splitContainer1" );
         this.splitContainer1.Name = "splitContainer1";
         // 
         // splitContainer1.Panel1
         // 
         this.splitContainer1.Panel1.Controls.Add( this.mGridControlFrames );
         // 
         // splitContainer1.Panel2
         // 
         this.splitContainer1.Panel2.Controls.Add( this.mSelectedFilterName );
         this.splitContainer1.Panel2.Controls.Add( this.mGridControlFrameProperties );
         // 
         // mGridControlFrames
         // 
         this.mGridControlFrames.AllowDrop = true;
         this.mGridControlFrames.ContextMenuStrip = this.mContextMenuStrip;
         this.mGridControlFrames.DataSource = this.mBindingSourceFrames;
         resources.ApplyResources( this.mGridControlFrames, "mGridControlFrames" );
         this.mGridControlFrames.MainView = this.mGridViewFrames;
         this.mGridControlFrames.Name = "mGridControlFrames";
         this.mGridControlFrames.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditNullframeFlag,
            this.mInPlaceEditChannelMask,
            this.mInPlaceEditChannel,
            this.mInPlaceEditEnabled} );
         this.mGridControlFrames.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewFrames} );
         this.mGridControlFrames.DragDrop += new System.Windows.Forms.DragEventHandler( this.mGridControlFrames_DragDrop );
         this.mGridControlFrames.DragOver += new System.Windows.Forms.DragEventHandler( this.mGridControlFrames_DragOver );
         this.mGridControlFrames.DragLeave += new System.EventHandler( this.mGridControlFrames_DragLeave );
         this.mGridControlFrames.MouseDown += new System.Windows.Forms.MouseEventHandler( this.mGridControlFrames_MouseDown );
         this.mGridControlFrames.MouseMove += new System.Windows.Forms.MouseEventHandler( this.mGridControlFrames_MouseMove );
         // 
         // mContextMenuStrip
         // 
         this.mContextMenuStrip.Name = "contextMenuStrip1";
         resources.ApplyResources( this.mContextMenuStrip, "mContextMenuStrip" );
         this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler( this.mContextMenuStrip_Opening );
         // 
         // mBindingSourceFrames
         // 
         this.mBindingSourceFrames.DataSource = typeof( JaldaNex.FlexRay.FilterBlock.IConfiguredFrameFilter );
         // 
         // mGridViewFrames
         // 
         this.mGridViewFrames.Appearance.EvenRow.BackColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrames.Appearance.EvenRow.BackColor" ) ) );
         this.mGridViewFrames.Appearance.EvenRow.Options.UseBackColor = true;
         this.mGridViewFrames.Appearance.HideSelectionRow.BackColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrames.Appearance.HideSelectionRow.BackColor" ) ) );
         this.mGridViewFrames.Appearance.HideSelectionRow.ForeColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrames.Appearance.HideSelectionRow.ForeColor" ) ) );
         this.mGridViewFrames.Appearance.HideSelectionRow.Options.UseBackColor = true;
         this.mGridViewFrames.Appearance.HideSelectionRow.Options.UseForeColor = true;
         this.mGridViewFrames.Appearance.HorzLine.BackColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrames.Appearance.HorzLine.BackColor" ) ) );
         this.mGridViewFrames.Appearance.HorzLine.Options.UseBackColor = true;
         this.mGridViewFrames.Appearance.VertLine.BackColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrames.Appearance.VertLine.BackColor" ) ) );
         this.mGridViewFrames.Appearance.VertLine.Options.UseBackColor = true;
         this.mGridViewFrames.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEnabled,
            this.colName,
            this.colTiming,
            this.colSendNode,
            this.colNF,
            this.colChannelMask,
            this.colChannel} );
         this.mGridViewFrames.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
         this.mGridViewFrames.GridControl = this.mGridControlFrames;
         this.mGridViewFrames.Name = "mGridViewFrames";
         this.mGridViewFrames.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
         this.mGridViewFrames.OptionsBehavior.ImmediateUpdateRowPosition = false;
         this.mGridViewFrames.OptionsCustomization.AllowColumnMoving = false;
         this.mGridViewFrames.OptionsCustomization.AllowFilter = false;
         this.mGridViewFrames.OptionsMenu.EnableColumnMenu = false;
         this.mGridViewFrames.OptionsMenu.EnableFooterMenu = false;
         this.mGridViewFrames.OptionsMenu.EnableGroupPanelMenu = false;
         this.mGridViewFrames.OptionsSelection.MultiSelect = true;
         this.mGridViewFrames.OptionsView.EnableAppearanceEvenRow = true;
         this.mGridViewFrames.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
         this.mGridViewFrames.OptionsView.ShowGroupPanel = false;
         this.mGridViewFrames.OptionsView.ShowIndicator = false;
         this.mGridViewFrames.PaintStyleName = "WindowsXP";
         this.mGridViewFrames.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler( this.mGridViewFrames_CustomDrawCell );
         this.mGridViewFrames.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler( this.mGridViewFrames_SelectionChanged );
         this.mGridViewFrames.ShowingEditor += new System.ComponentModel.CancelEventHandler( this.mGridViewFrames_ShowingEditor );
         this.mGridViewFrames.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler( this.mGridViewFrames_FocusedColumnChanged );
         this.mGridViewFrames.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler( this.mGridViewFrames_CellValueChanged );
         this.mGridViewFrames.KeyDown += new System.Windows.Forms.KeyEventHandler( this.mGridViewFrames_KeyDown );
         this.mGridViewFrames.MouseDown += new System.Windows.Forms.MouseEventHandler( this.mGridViewFrames_MouseDown );
         this.mGridViewFrames.MouseUp += new System.Windows.Forms.MouseEventHandler( this.mGridViewFrames_MouseUp );
         // 
         // colEnabled
         // 
         resources.ApplyResources( this.colEnabled, "colEnabled" );
         this.colEnabled.ColumnEdit = this.mInPlaceEditEnabled;
         this.colEnabled.FieldName = "Enabled";
         this.colEnabled.Name = "colEnabled";
         // 
         // mInPlaceEditEnabled
         // 
         resources.ApplyResources( this.mInPlaceEditEnabled, "mInPlaceEditEnabled" );
         this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
         this.mInPlaceEditEnabled.CheckedChanged += new System.EventHandler( this.mInPlaceEditEnabled_CheckedChanged );
         // 
         // colName
         // 
         resources.ApplyResources( this.colName, "colName" );
         this.colName.FieldName = "Name";
         this.colName.Name = "colName";
         this.colName.OptionsColumn.AllowEdit = false;
         this.colName.OptionsColumn.AllowFocus = false;
         this.colName.OptionsColumn.ReadOnly = true;
         // 
         // colTiming
         // 
         resources.ApplyResources( this.colTiming, "colTiming" );
         this.colTiming.FieldName = "Timing";
         this.colTiming.Name = "colTiming";
         this.colTiming.OptionsColumn.AllowEdit = false;
         this.colTiming.OptionsColumn.AllowFocus = false;
         this.colTiming.OptionsColumn.ReadOnly = true;
         // 
         // colSendNode
         // 
         resources.ApplyResources( this.colSendNode, "colSendNode" );
         this.colSendNode.FieldName = "SendNode";
         this.colSendNode.Name = "colSendNode";
         this.colSendNode.OptionsColumn.AllowEdit = false;
         this.colSendNode.OptionsColumn.AllowFocus = false;
         this.colSendNode.OptionsColumn.ReadOnly = true;
         // 
         // colNF
         // 
         resources.ApplyResources( this.colNF, "colNF" );
         this.colNF.ColumnEdit = this.mInPlaceEditNullframeFlag;
         this.colNF.FieldName = "NF";
         this.colNF.Name = "colNF";
         // 
         // mInPlaceEditNullframeFlag
         // 
         resources.ApplyResources( this.mInPlaceEditNullframeFlag, "mInPlaceEditNullframeFlag" );
         this.mInPlaceEditNullframeFlag.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "mInPlaceEditNullframeFlag.Buttons" ) ) ) )} );
         this.mInPlaceEditNullframeFlag.Name = "mInPlaceEditNullframeFlag";
         this.mInPlaceEditNullframeFlag.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
         this.mInPlaceEditNullframeFlag.SelectedIndexChanged += new System.EventHandler( this.mInPlaceEditNullframeFlag_SelectedIndexChanged );
         // 
         // colChannelMask
         // 
         this.colChannelMask.AppearanceCell.Options.UseTextOptions = true;
         this.colChannelMask.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
         resources.ApplyResources( this.colChannelMask, "colChannelMask" );
         this.colChannelMask.ColumnEdit = this.mInPlaceEditChannelMask;
         this.colChannelMask.FieldName = "ChannelMask";
         this.colChannelMask.Name = "colChannelMask";
         // 
         // mInPlaceEditChannelMask
         // 
         resources.ApplyResources( this.mInPlaceEditChannelMask, "mInPlaceEditChannelMask" );
         this.mInPlaceEditChannelMask.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "mInPlaceEditChannelMask.Buttons" ) ) ) )} );
         this.mInPlaceEditChannelMask.Name = "mInPlaceEditChannelMask";
         this.mInPlaceEditChannelMask.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
         this.mInPlaceEditChannelMask.SelectedIndexChanged += new System.EventHandler( this.mInPlaceEditChannelMask_SelectedIndexChanged );
         // 
         // colChannel
         // 
         this.colChannel.AppearanceCell.Options.UseTextOptions = true;
         this.colChannel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
         resources.ApplyResources( this.colChannel, "colChannel" );
         this.colChannel.ColumnEdit = this.mInPlaceEditChannel;
         this.colChannel.FieldName = "Channel";
         this.colChannel.Name = "colChannel";
         // 
         // mInPlaceEditChannel
         // 
         resources.ApplyResources( this.mInPlaceEditChannel, "mInPlaceEditChannel" );
         this.mInPlaceEditChannel.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "mInPlaceEditChannel.Buttons" ) ) ) )} );
         this.mInPlaceEditChannel.Name = "mInPlaceEditChannel";
         this.mInPlaceEditChannel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
         this.mInPlaceEditChannel.SelectedIndexChanged += new System.EventHandler( this.mInPlaceEditChannel_SelectedIndexChanged );
         // 
         // mSelectedFilterName
         // 
         resources.ApplyResources( this.mSelectedFilterName, "mSelectedFilterName" );
         this.mSelectedFilterName.DisplayText = "-";
         this.mSelectedFilterName.Name = "mSelectedFilterName";
         // 
         // mGridControlFrameProperties
         // 
         resources.ApplyResources( this.mGridControlFrameProperties, "mGridControlFrameProperties" );
         this.mGridControlFrameProperties.MainView = this.mGridViewFrameProperties;
         this.mGridControlFrameProperties.Name = "mGridControlFrameProperties";
         this.mGridControlFrameProperties.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditFrameFlag,
            this.mInPlaceEditSlots,
            this.mInPlaceEditCycleRepetition} );
         this.mGridControlFrameProperties.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewFrameProperties} );
         // 
         // mGridViewFrameProperties
         // 
         this.mGridViewFrameProperties.Appearance.HideSelectionRow.BackColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrameProperties.Appearance.HideSelectionRow.BackColor" ) ) );
         this.mGridViewFrameProperties.Appearance.HideSelectionRow.ForeColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrameProperties.Appearance.HideSelectionRow.ForeColor" ) ) );
         this.mGridViewFrameProperties.Appearance.HideSelectionRow.Options.UseBackColor = true;
         this.mGridViewFrameProperties.Appearance.HideSelectionRow.Options.UseForeColor = true;
         this.mGridViewFrameProperties.Appearance.HorzLine.BackColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrameProperties.Appearance.HorzLine.BackColor" ) ) );
         this.mGridViewFrameProperties.Appearance.HorzLine.Options.UseBackColor = true;
         this.mGridViewFrameProperties.Appearance.VertLine.BackColor = ( ( System.Drawing.Color )( resources.GetObject( "mGridViewFrameProperties.Appearance.VertLine.BackColor" ) ) );
         this.mGridViewFrameProperties.Appearance.VertLine.Options.UseBackColor = true;
         this.mGridViewFrameProperties.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroup,
            this.colName1,
            this.colValue} );
         this.mGridViewFrameProperties.GridControl = this.mGridControlFrameProperties;
         this.mGridViewFrameProperties.GroupCount = 1;
         resources.ApplyResources( this.mGridViewFrameProperties, "mGridViewFrameProperties" );
         this.mGridViewFrameProperties.Name = "mGridViewFrameProperties";
         this.mGridViewFrameProperties.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
         this.mGridViewFrameProperties.OptionsBehavior.ImmediateUpdateRowPosition = false;
         this.mGridViewFrameProperties.OptionsCustomization.AllowColumnMoving = false;
         this.mGridViewFrameProperties.OptionsCustomization.AllowFilter = false;
         this.mGridViewFrameProperties.OptionsMenu.EnableColumnMenu = false;
         this.mGridViewFrameProperties.OptionsMenu.EnableFooterMenu = false;
         this.mGridViewFrameProperties.OptionsMenu.EnableGroupPanelMenu = false;
         this.mGridViewFrameProperties.OptionsView.ShowColumnHeaders = false;
         this.mGridViewFrameProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
         this.mGridViewFrameProperties.OptionsView.ShowGroupPanel = false;
         this.mGridViewFrameProperties.OptionsView.ShowIndicator = false;
         this.mGridViewFrameProperties.PaintStyleName = "WindowsXP";
         this.mGridViewFrameProperties.SortInfo.AddRange( new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo( this.colGroup, DevExpress.Data.ColumnSortOrder.Ascending )} );
         this.mGridViewFrameProperties.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler( this.mGridViewFrameProperties_CustomDrawCell );
         this.mGridViewFrameProperties.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler( this.mGridViewFrameProperties_CustomRowCellEditForEditing );
         this.mGridViewFrameProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler( this.mGridViewFrameProperties_ShowingEditor );
         this.mGridViewFrameProperties.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler( this.mGridViewFrameProperties_FocusedRowChanged );
         this.mGridViewFrameProperties.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler( this.mGridViewFrameProperties_CustomColumnSort );
         // 
         // colGroup
         // 
         resources.ApplyResources( this.colGroup, "colGroup" );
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
         resources.ApplyResources( this.colName1, "colName1" );
         this.colName1.FieldName = "DisplayName";
         this.colName1.Name = "colName1";
         this.colName1.OptionsColumn.AllowEdit = false;
         this.colName1.OptionsColumn.AllowFocus = false;
         this.colName1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
         this.colName1.OptionsColumn.ReadOnly = true;
         // 
         // colValue
         // 
         resources.ApplyResources( this.colValue, "colValue" );
         this.colValue.FieldName = "Value";
         this.colValue.Name = "colValue";
         this.colValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
         // 
         // mInPlaceEditFrameFlag
         // 
         resources.ApplyResources( this.mInPlaceEditFrameFlag, "mInPlaceEditFrameFlag" );
         this.mInPlaceEditFrameFlag.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "mInPlaceEditFrameFlag.Buttons" ) ) ) )} );
         this.mInPlaceEditFrameFlag.Name = "mInPlaceEditFrameFlag";
         this.mInPlaceEditFrameFlag.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
         this.mInPlaceEditFrameFlag.SelectedIndexChanged += new System.EventHandler( this.mInPlaceEditFrameFlag_SelectedIndexChanged );
         // 
         // mInPlaceEditSlots
         // 
         resources.ApplyResources( this.mInPlaceEditSlots, "mInPlaceEditSlots" );
         this.mInPlaceEditSlots.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
         this.mInPlaceEditSlots.Name = "mInPlaceEditSlots";
         this.mInPlaceEditSlots.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.mInPlaceEditSlots_ButtonClick );
         // 
         // mInPlaceEditCycleRepetition
         // 
         resources.ApplyResources( this.mInPlaceEditCycleRepetition, "mInPlaceEditCycleRepetition" );
         this.mInPlaceEditCycleRepetition.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "mInPlaceEditCycleRepetition.Buttons" ) ) ) )} );
         this.mInPlaceEditCycleRepetition.Name = "mInPlaceEditCycleRepetition";
         this.mInPlaceEditCycleRepetition.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
         this.mInPlaceEditCycleRepetition.SelectedIndexChanged += new System.EventHandler( this.mInPlaceEditCycleRepetition_SelectedIndexChanged );
         // 
         // FrameFilterControl
         // 
         resources.ApplyResources( this, "$this" );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add( this.splitContainer1 );
         this.Name = "FrameFilterControl";
         this.splitContainer1.Panel1.ResumeLayout( false );
         this.splitContainer1.Panel2.ResumeLayout( false );
         ( ( System.ComponentModel.ISupportInitialize )( this.splitContainer1 ) ).EndInit();
         this.splitContainer1.ResumeLayout( false );
         ( ( System.ComponentModel.ISupportInitialize )( this.mGridControlFrames ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mBindingSourceFrames ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mGridViewFrames ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditEnabled ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditNullframeFlag ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditChannelMask ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditChannel ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mGridControlFrameProperties ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mGridViewFrameProperties ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditFrameFlag ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditSlots ) ).EndInit();
         ( ( System.ComponentModel.ISupportInitialize )( this.mInPlaceEditCycleRepetition ) ).EndInit();
         this.ResumeLayout( false );

      }

      #endregion

      private SplitContainer splitContainer1;
      private GridControl mGridControlFrames;
      private GridView mGridViewFrames;
      private GridControl mGridControlFrameProperties;
      private GridView mGridViewFrameProperties;
      private BindingSource mBindingSourceFrames;
      private GridColumn colEnabled;
      private GridColumn colName;
      private GridColumn colNF;
      private GridColumn colChannelMask;
      private GridColumn colChannel;
      private RepositoryItemComboBox mInPlaceEditNullframeFlag;
      private RepositoryItemComboBox mInPlaceEditChannelMask;
      private RepositoryItemComboBox mInPlaceEditChannel;
      private GridColumn colName1;
      private GridColumn colValue;
      private GridColumn colGroup;
      private RepositoryItemComboBox mInPlaceEditFrameFlag;
      private RepositoryItemCheckEdit mInPlaceEditEnabled;
      private ContextMenuStrip mContextMenuStrip;
      private RepositoryItemButtonEdit mInPlaceEditSlots;
      private GridColumn colTiming;
      private RepositoryItemComboBox mInPlaceEditCycleRepetition;
      private SelectedItemInfoControl mSelectedFilterName;
      private GridColumn colSendNode;

   }
}
