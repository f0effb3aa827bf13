using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.View.SendItemGrid
{
    partial class SendItemGridControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendItemGridControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.repositoryItemChannelComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.SendItemList = new DevExpress.XtraGrid.GridControl();
            this.mSendItemGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRowNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSend = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSendButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colTriggerType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTriggerTypeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditLabelOctal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colChannel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseChnDefaults = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditWithDirectCommit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colChannelSettingsDisplay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditChSettings = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colGapTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditGapTime = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colParity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxParity = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colDatabaseComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colPositionInList = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemStartButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemCheckEditForHighlightableValue = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEditIDDec = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEditIDHex = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemStopButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.iFramePresenterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.frameModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mSendItemListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addDBFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRawFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemChannelComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendItemList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSendItemGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSendButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTriggerTypeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditLabelOctal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditWithDirectCommit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditChSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditGapTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxParity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemStartButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditForHighlightableValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIDDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIDHex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iFramePresenterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameModelBindingSource)).BeginInit();
            this.mSendItemListContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // repositoryItemChannelComboBox
            // 
            resources.ApplyResources(this.repositoryItemChannelComboBox, "repositoryItemChannelComboBox");
            this.repositoryItemChannelComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemChannelComboBox.Buttons"))))});
            this.repositoryItemChannelComboBox.DropDownRows = 1;
            this.repositoryItemChannelComboBox.Name = "repositoryItemChannelComboBox";
            this.repositoryItemChannelComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemChannelComboBox.SelectedIndexChanged += new System.EventHandler(this.repositoryItemChannelComboBox_SelectedIndexChanged);
            // 
            // SendItemList
            // 
            resources.ApplyResources(this.SendItemList, "SendItemList");
            this.SendItemList.AllowDrop = true;
            this.SendItemList.EmbeddedNavigator.AccessibleDescription = resources.GetString("SendItemList.EmbeddedNavigator.AccessibleDescription");
            this.SendItemList.EmbeddedNavigator.AccessibleName = resources.GetString("SendItemList.EmbeddedNavigator.AccessibleName");
            this.SendItemList.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("SendItemList.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.SendItemList.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SendItemList.EmbeddedNavigator.Anchor")));
            this.SendItemList.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SendItemList.EmbeddedNavigator.BackgroundImage")));
            this.SendItemList.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("SendItemList.EmbeddedNavigator.BackgroundImageLayout")));
            this.SendItemList.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SendItemList.EmbeddedNavigator.ImeMode")));
            this.SendItemList.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("SendItemList.EmbeddedNavigator.MaximumSize")));
            this.SendItemList.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("SendItemList.EmbeddedNavigator.TextLocation")));
            this.SendItemList.EmbeddedNavigator.ToolTip = resources.GetString("SendItemList.EmbeddedNavigator.ToolTip");
            this.SendItemList.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("SendItemList.EmbeddedNavigator.ToolTipIconType")));
            this.SendItemList.EmbeddedNavigator.ToolTipTitle = resources.GetString("SendItemList.EmbeddedNavigator.ToolTipTitle");
            this.SendItemList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.SendItemList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SendItemList.LookAndFeel.UseWindowsXPTheme = true;
            this.SendItemList.MainView = this.mSendItemGridView;
            this.SendItemList.Name = "SendItemList";
            this.SendItemList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemChannelComboBox,
            this.repositoryItemTriggerTypeEditor,
            this.repositoryItemSendButton,
            this.repositoryItemStartButton,
            this.repositoryItemCheckEditWithDirectCommit,
            this.repositoryItemCheckEditForHighlightableValue,
            this.repositoryItemMemoEdit1,
            this.repositoryItemTextEditIDDec,
            this.repositoryItemTextEditIDHex,
            this.repositoryItemStopButton,
            this.repositoryItemSpinEditGapTime,
            this.repositoryItemButtonEditChSettings,
            this.repositoryItemTextEditLabelOctal,
            this.repositoryItemComboBoxParity});
            this.SendItemList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mSendItemGridView});
            this.SendItemList.DragDrop += new System.Windows.Forms.DragEventHandler(this.SendItemList_DragDrop);
            this.SendItemList.DragOver += new System.Windows.Forms.DragEventHandler(this.SendItemList_DragOver);
            this.SendItemList.DragLeave += new System.EventHandler(this.SendItemList_DragLeave);
            this.SendItemList.Paint += new System.Windows.Forms.PaintEventHandler(this.SendItemList_Paint);
            // 
            // mSendItemGridView
            // 
            resources.ApplyResources(this.mSendItemGridView, "mSendItemGridView");
            this.mSendItemGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRowNumber,
            this.colSend,
            this.colTriggerType,
            this.colName,
            this.colID,
            this.colChannel,
            this.colUseChnDefaults,
            this.colChannelSettingsDisplay,
            this.colGapTime,
            this.colParity,
            this.colDatabaseComment,
            this.colUserComment,
            this.colPositionInList});
            this.mSendItemGridView.GridControl = this.SendItemList;
            this.mSendItemGridView.Name = "mSendItemGridView";
            this.mSendItemGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mSendItemGridView.OptionsCustomization.AllowFilter = false;
            this.mSendItemGridView.OptionsCustomization.AllowGroup = false;
            this.mSendItemGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mSendItemGridView.OptionsDetail.ShowDetailTabs = false;
            this.mSendItemGridView.OptionsFilter.AllowFilterEditor = false;
            this.mSendItemGridView.OptionsFind.AllowFindPanel = false;
            this.mSendItemGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mSendItemGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mSendItemGridView.OptionsLayout.StoreAllOptions = true;
            this.mSendItemGridView.OptionsLayout.StoreAppearance = true;
            this.mSendItemGridView.OptionsNavigation.UseTabKey = false;
            this.mSendItemGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.mSendItemGridView.OptionsSelection.MultiSelect = true;
            this.mSendItemGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mSendItemGridView.OptionsView.RowAutoHeight = true;
            this.mSendItemGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mSendItemGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mSendItemGridView.OptionsView.ShowGroupPanel = false;
            this.mSendItemGridView.OptionsView.ShowIndicator = false;
            this.mSendItemGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colPositionInList, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mSendItemGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mSendItemGridView_CustomDrawCell);
            this.mSendItemGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mSendItemGridView_CustomRowCellEdit);
            this.mSendItemGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.SendItemGridView_PopupMenuShowing);
            this.mSendItemGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mSendItemGridView_ShowingEditor);
            this.mSendItemGridView.ShownEditor += new System.EventHandler(this.mSendItemGridView_ShownEditor);
            this.mSendItemGridView.EndSorting += new System.EventHandler(this.mSendItemGridView_EndSorting);
            this.mSendItemGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mSendItemGridView_FocusedRowChanged);
            this.mSendItemGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.GridView_FocusedColumnChanged);
            this.mSendItemGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.mSendItemGridView_CustomColumnSort);
            this.mSendItemGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.mSendItemGridView_CustomColumnDisplayText);
            this.mSendItemGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mSendItemGridView_KeyDown);
            this.mSendItemGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SendItemGridView_MouseDown);
            this.mSendItemGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SendItemGridView_MouseMove);
            this.mSendItemGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.mSendItemGridView_ValidatingEditor);
            this.mSendItemGridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mSendItemGridView_InvalidValueException);
            // 
            // colRowNumber
            // 
            resources.ApplyResources(this.colRowNumber, "colRowNumber");
            this.colRowNumber.MaxWidth = 50;
            this.colRowNumber.MinWidth = 35;
            this.colRowNumber.Name = "colRowNumber";
            this.colRowNumber.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colRowNumber.OptionsColumn.ReadOnly = true;
            // 
            // colSend
            // 
            resources.ApplyResources(this.colSend, "colSend");
            this.colSend.ColumnEdit = this.repositoryItemSendButton;
            this.colSend.Name = "colSend";
            this.colSend.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemSendButton
            // 
            resources.ApplyResources(this.repositoryItemSendButton, "repositoryItemSendButton");
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            this.repositoryItemSendButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSendButton.Buttons"))), resources.GetString("repositoryItemSendButton.Buttons1"), ((int)(resources.GetObject("repositoryItemSendButton.Buttons2"))), ((bool)(resources.GetObject("repositoryItemSendButton.Buttons3"))), ((bool)(resources.GetObject("repositoryItemSendButton.Buttons4"))), ((bool)(resources.GetObject("repositoryItemSendButton.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemSendButton.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemSendButton.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemSendButton.Buttons8"), resources.GetObject("repositoryItemSendButton.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemSendButton.Buttons10"))), ((bool)(resources.GetObject("repositoryItemSendButton.Buttons11"))))});
            this.repositoryItemSendButton.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemSendButton.Mask.AutoComplete")));
            this.repositoryItemSendButton.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemSendButton.Mask.BeepOnError")));
            this.repositoryItemSendButton.Mask.EditMask = resources.GetString("repositoryItemSendButton.Mask.EditMask");
            this.repositoryItemSendButton.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemSendButton.Mask.IgnoreMaskBlank")));
            this.repositoryItemSendButton.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemSendButton.Mask.MaskType")));
            this.repositoryItemSendButton.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemSendButton.Mask.PlaceHolder")));
            this.repositoryItemSendButton.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemSendButton.Mask.SaveLiteral")));
            this.repositoryItemSendButton.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemSendButton.Mask.ShowPlaceHolders")));
            this.repositoryItemSendButton.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemSendButton.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemSendButton.Name = "repositoryItemSendButton";
            this.repositoryItemSendButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemSendButton.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemSendButton_ButtonPressed);
            // 
            // colTriggerType
            // 
            resources.ApplyResources(this.colTriggerType, "colTriggerType");
            this.colTriggerType.ColumnEdit = this.repositoryItemTriggerTypeEditor;
            this.colTriggerType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colTriggerType.MaxWidth = 150;
            this.colTriggerType.Name = "colTriggerType";
            this.colTriggerType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colTriggerType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repositoryItemTriggerTypeEditor
            // 
            resources.ApplyResources(this.repositoryItemTriggerTypeEditor, "repositoryItemTriggerTypeEditor");
            this.repositoryItemTriggerTypeEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTriggerTypeEditor.Buttons"))))});
            this.repositoryItemTriggerTypeEditor.CloseOnOuterMouseClick = false;
            this.repositoryItemTriggerTypeEditor.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTriggerTypeEditor.Mask.AutoComplete")));
            this.repositoryItemTriggerTypeEditor.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTriggerTypeEditor.Mask.BeepOnError")));
            this.repositoryItemTriggerTypeEditor.Mask.EditMask = resources.GetString("repositoryItemTriggerTypeEditor.Mask.EditMask");
            this.repositoryItemTriggerTypeEditor.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTriggerTypeEditor.Mask.IgnoreMaskBlank")));
            this.repositoryItemTriggerTypeEditor.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTriggerTypeEditor.Mask.MaskType")));
            this.repositoryItemTriggerTypeEditor.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTriggerTypeEditor.Mask.PlaceHolder")));
            this.repositoryItemTriggerTypeEditor.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTriggerTypeEditor.Mask.SaveLiteral")));
            this.repositoryItemTriggerTypeEditor.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTriggerTypeEditor.Mask.ShowPlaceHolders")));
            this.repositoryItemTriggerTypeEditor.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTriggerTypeEditor.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTriggerTypeEditor.Name = "repositoryItemTriggerTypeEditor";
            this.repositoryItemTriggerTypeEditor.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.repositoryItemTriggerTypeEditor.PopupSizeable = false;
            this.repositoryItemTriggerTypeEditor.ShowPopupCloseButton = false;
            this.repositoryItemTriggerTypeEditor.ShowPopupShadow = false;
            this.repositoryItemTriggerTypeEditor.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemTriggerTypeEditor_Closed);
            // 
            // colName
            // 
            this.colName.AppearanceCell.FontSizeDelta = ((int)(resources.GetObject("colName.AppearanceCell.FontSizeDelta")));
            this.colName.AppearanceCell.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("colName.AppearanceCell.FontStyleDelta")));
            this.colName.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colName.AppearanceCell.GradientMode")));
            this.colName.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colName.AppearanceCell.Image")));
            this.colName.AppearanceCell.Options.UseTextOptions = true;
            this.colName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colName.AppearanceHeader.FontSizeDelta = ((int)(resources.GetObject("colName.AppearanceHeader.FontSizeDelta")));
            this.colName.AppearanceHeader.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("colName.AppearanceHeader.FontStyleDelta")));
            this.colName.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colName.AppearanceHeader.GradientMode")));
            this.colName.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("colName.AppearanceHeader.Image")));
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            this.colID.ColumnEdit = this.repositoryItemTextEditLabelOctal;
            this.colID.MaxWidth = 70;
            this.colID.Name = "colID";
            this.colID.OptionsColumn.FixedWidth = true;
            // 
            // repositoryItemTextEditLabelOctal
            // 
            resources.ApplyResources(this.repositoryItemTextEditLabelOctal, "repositoryItemTextEditLabelOctal");
            this.repositoryItemTextEditLabelOctal.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditLabelOctal.Mask.AutoComplete")));
            this.repositoryItemTextEditLabelOctal.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditLabelOctal.Mask.BeepOnError")));
            this.repositoryItemTextEditLabelOctal.Mask.EditMask = resources.GetString("repositoryItemTextEditLabelOctal.Mask.EditMask");
            this.repositoryItemTextEditLabelOctal.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditLabelOctal.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditLabelOctal.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditLabelOctal.Mask.MaskType")));
            this.repositoryItemTextEditLabelOctal.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditLabelOctal.Mask.PlaceHolder")));
            this.repositoryItemTextEditLabelOctal.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditLabelOctal.Mask.SaveLiteral")));
            this.repositoryItemTextEditLabelOctal.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditLabelOctal.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditLabelOctal.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditLabelOctal.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditLabelOctal.Name = "repositoryItemTextEditLabelOctal";
            // 
            // colChannel
            // 
            resources.ApplyResources(this.colChannel, "colChannel");
            this.colChannel.ColumnEdit = this.repositoryItemChannelComboBox;
            this.colChannel.MaxWidth = 80;
            this.colChannel.MinWidth = 80;
            this.colChannel.Name = "colChannel";
            this.colChannel.OptionsColumn.AllowSize = false;
            this.colChannel.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colChannel.OptionsColumn.FixedWidth = true;
            this.colChannel.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colUseChnDefaults
            // 
            resources.ApplyResources(this.colUseChnDefaults, "colUseChnDefaults");
            this.colUseChnDefaults.ColumnEdit = this.repositoryItemCheckEditWithDirectCommit;
            this.colUseChnDefaults.Name = "colUseChnDefaults";
            // 
            // repositoryItemCheckEditWithDirectCommit
            // 
            resources.ApplyResources(this.repositoryItemCheckEditWithDirectCommit, "repositoryItemCheckEditWithDirectCommit");
            this.repositoryItemCheckEditWithDirectCommit.Name = "repositoryItemCheckEditWithDirectCommit";
            this.repositoryItemCheckEditWithDirectCommit.CheckedChanged += new System.EventHandler(this.repositoryItemCheckBoxEditWithDirectCommit_CheckedChanged);
            // 
            // colChannelSettingsDisplay
            // 
            resources.ApplyResources(this.colChannelSettingsDisplay, "colChannelSettingsDisplay");
            this.colChannelSettingsDisplay.ColumnEdit = this.repositoryItemButtonEditChSettings;
            this.colChannelSettingsDisplay.Name = "colChannelSettingsDisplay";
            // 
            // repositoryItemButtonEditChSettings
            // 
            resources.ApplyResources(this.repositoryItemButtonEditChSettings, "repositoryItemButtonEditChSettings");
            this.repositoryItemButtonEditChSettings.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditChSettings.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemButtonEditChSettings.Mask.AutoComplete")));
            this.repositoryItemButtonEditChSettings.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemButtonEditChSettings.Mask.BeepOnError")));
            this.repositoryItemButtonEditChSettings.Mask.EditMask = resources.GetString("repositoryItemButtonEditChSettings.Mask.EditMask");
            this.repositoryItemButtonEditChSettings.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemButtonEditChSettings.Mask.IgnoreMaskBlank")));
            this.repositoryItemButtonEditChSettings.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemButtonEditChSettings.Mask.MaskType")));
            this.repositoryItemButtonEditChSettings.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemButtonEditChSettings.Mask.PlaceHolder")));
            this.repositoryItemButtonEditChSettings.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemButtonEditChSettings.Mask.SaveLiteral")));
            this.repositoryItemButtonEditChSettings.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemButtonEditChSettings.Mask.ShowPlaceHolders")));
            this.repositoryItemButtonEditChSettings.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemButtonEditChSettings.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemButtonEditChSettings.Name = "repositoryItemButtonEditChSettings";
            this.repositoryItemButtonEditChSettings.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditChSettings.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditChSettings_ButtonClick);
            // 
            // colGapTime
            // 
            resources.ApplyResources(this.colGapTime, "colGapTime");
            this.colGapTime.ColumnEdit = this.repositoryItemSpinEditGapTime;
            this.colGapTime.Name = "colGapTime";
            // 
            // repositoryItemSpinEditGapTime
            // 
            resources.ApplyResources(this.repositoryItemSpinEditGapTime, "repositoryItemSpinEditGapTime");
            this.repositoryItemSpinEditGapTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEditGapTime.Buttons"))))});
            this.repositoryItemSpinEditGapTime.DisplayFormat.FormatString = "0.0 bits";
            this.repositoryItemSpinEditGapTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEditGapTime.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemSpinEditGapTime.Mask.AutoComplete")));
            this.repositoryItemSpinEditGapTime.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemSpinEditGapTime.Mask.BeepOnError")));
            this.repositoryItemSpinEditGapTime.Mask.EditMask = resources.GetString("repositoryItemSpinEditGapTime.Mask.EditMask");
            this.repositoryItemSpinEditGapTime.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemSpinEditGapTime.Mask.IgnoreMaskBlank")));
            this.repositoryItemSpinEditGapTime.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemSpinEditGapTime.Mask.MaskType")));
            this.repositoryItemSpinEditGapTime.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemSpinEditGapTime.Mask.PlaceHolder")));
            this.repositoryItemSpinEditGapTime.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemSpinEditGapTime.Mask.SaveLiteral")));
            this.repositoryItemSpinEditGapTime.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemSpinEditGapTime.Mask.ShowPlaceHolders")));
            this.repositoryItemSpinEditGapTime.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemSpinEditGapTime.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemSpinEditGapTime.MaxValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.repositoryItemSpinEditGapTime.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEditGapTime.Name = "repositoryItemSpinEditGapTime";
            this.repositoryItemSpinEditGapTime.ValidateOnEnterKey = true;
            // 
            // colParity
            // 
            resources.ApplyResources(this.colParity, "colParity");
            this.colParity.ColumnEdit = this.repositoryItemComboBoxParity;
            this.colParity.Name = "colParity";
            // 
            // repositoryItemComboBoxParity
            // 
            resources.ApplyResources(this.repositoryItemComboBoxParity, "repositoryItemComboBoxParity");
            this.repositoryItemComboBoxParity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxParity.Buttons"))))});
            this.repositoryItemComboBoxParity.Name = "repositoryItemComboBoxParity";
            this.repositoryItemComboBoxParity.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemComboBoxParity2_Closed);
            // 
            // colDatabaseComment
            // 
            resources.ApplyResources(this.colDatabaseComment, "colDatabaseComment");
            this.colDatabaseComment.Name = "colDatabaseComment";
            this.colDatabaseComment.OptionsColumn.ReadOnly = true;
            // 
            // colUserComment
            // 
            resources.ApplyResources(this.colUserComment, "colUserComment");
            this.colUserComment.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colUserComment.Name = "colUserComment";
            // 
            // repositoryItemMemoEdit1
            // 
            resources.ApplyResources(this.repositoryItemMemoEdit1, "repositoryItemMemoEdit1");
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colPositionInList
            // 
            resources.ApplyResources(this.colPositionInList, "colPositionInList");
            this.colPositionInList.Name = "colPositionInList";
            this.colPositionInList.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemStartButton
            // 
            resources.ApplyResources(this.repositoryItemStartButton, "repositoryItemStartButton");
            resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
            this.repositoryItemStartButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemStartButton.Buttons"))), resources.GetString("repositoryItemStartButton.Buttons1"), ((int)(resources.GetObject("repositoryItemStartButton.Buttons2"))), ((bool)(resources.GetObject("repositoryItemStartButton.Buttons3"))), ((bool)(resources.GetObject("repositoryItemStartButton.Buttons4"))), ((bool)(resources.GetObject("repositoryItemStartButton.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemStartButton.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemStartButton.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemStartButton.Buttons8"), resources.GetObject("repositoryItemStartButton.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemStartButton.Buttons10"))), ((bool)(resources.GetObject("repositoryItemStartButton.Buttons11"))))});
            this.repositoryItemStartButton.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemStartButton.Mask.AutoComplete")));
            this.repositoryItemStartButton.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemStartButton.Mask.BeepOnError")));
            this.repositoryItemStartButton.Mask.EditMask = resources.GetString("repositoryItemStartButton.Mask.EditMask");
            this.repositoryItemStartButton.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemStartButton.Mask.IgnoreMaskBlank")));
            this.repositoryItemStartButton.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemStartButton.Mask.MaskType")));
            this.repositoryItemStartButton.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemStartButton.Mask.PlaceHolder")));
            this.repositoryItemStartButton.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemStartButton.Mask.SaveLiteral")));
            this.repositoryItemStartButton.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemStartButton.Mask.ShowPlaceHolders")));
            this.repositoryItemStartButton.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemStartButton.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemStartButton.Name = "repositoryItemStartButton";
            this.repositoryItemStartButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemStartButton.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemStartButton_ButtonPressed);
            // 
            // repositoryItemCheckEditForHighlightableValue
            // 
            resources.ApplyResources(this.repositoryItemCheckEditForHighlightableValue, "repositoryItemCheckEditForHighlightableValue");
            this.repositoryItemCheckEditForHighlightableValue.Name = "repositoryItemCheckEditForHighlightableValue";
            this.repositoryItemCheckEditForHighlightableValue.QueryCheckStateByValue += new DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler(this.repositoryItemCheckEditForHighlightableValue_QueryCheckStateByValue);
            this.repositoryItemCheckEditForHighlightableValue.QueryValueByCheckState += new DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler(this.repositoryItemCheckEditForHighlightableValue_QueryValueByCheckState);
            this.repositoryItemCheckEditForHighlightableValue.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditForHighlightableValue_CheckedChanged);
            // 
            // repositoryItemTextEditIDDec
            // 
            resources.ApplyResources(this.repositoryItemTextEditIDDec, "repositoryItemTextEditIDDec");
            this.repositoryItemTextEditIDDec.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditIDDec.Mask.AutoComplete")));
            this.repositoryItemTextEditIDDec.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditIDDec.Mask.BeepOnError")));
            this.repositoryItemTextEditIDDec.Mask.EditMask = resources.GetString("repositoryItemTextEditIDDec.Mask.EditMask");
            this.repositoryItemTextEditIDDec.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditIDDec.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditIDDec.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditIDDec.Mask.MaskType")));
            this.repositoryItemTextEditIDDec.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditIDDec.Mask.PlaceHolder")));
            this.repositoryItemTextEditIDDec.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditIDDec.Mask.SaveLiteral")));
            this.repositoryItemTextEditIDDec.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditIDDec.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditIDDec.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditIDDec.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditIDDec.Name = "repositoryItemTextEditIDDec";
            // 
            // repositoryItemTextEditIDHex
            // 
            resources.ApplyResources(this.repositoryItemTextEditIDHex, "repositoryItemTextEditIDHex");
            this.repositoryItemTextEditIDHex.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditIDHex.Mask.AutoComplete")));
            this.repositoryItemTextEditIDHex.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditIDHex.Mask.BeepOnError")));
            this.repositoryItemTextEditIDHex.Mask.EditMask = resources.GetString("repositoryItemTextEditIDHex.Mask.EditMask");
            this.repositoryItemTextEditIDHex.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditIDHex.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditIDHex.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditIDHex.Mask.MaskType")));
            this.repositoryItemTextEditIDHex.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditIDHex.Mask.PlaceHolder")));
            this.repositoryItemTextEditIDHex.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditIDHex.Mask.SaveLiteral")));
            this.repositoryItemTextEditIDHex.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditIDHex.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditIDHex.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditIDHex.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditIDHex.Name = "repositoryItemTextEditIDHex";
            // 
            // repositoryItemStopButton
            // 
            resources.ApplyResources(this.repositoryItemStopButton, "repositoryItemStopButton");
            resources.ApplyResources(serializableAppearanceObject3, "serializableAppearanceObject3");
            this.repositoryItemStopButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemStopButton.Buttons"))), resources.GetString("repositoryItemStopButton.Buttons1"), ((int)(resources.GetObject("repositoryItemStopButton.Buttons2"))), ((bool)(resources.GetObject("repositoryItemStopButton.Buttons3"))), ((bool)(resources.GetObject("repositoryItemStopButton.Buttons4"))), ((bool)(resources.GetObject("repositoryItemStopButton.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemStopButton.Buttons6"))), global::JaldaNex.A429.IG.Properties.Resources.State_Stop, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("repositoryItemStopButton.Buttons7"), resources.GetObject("repositoryItemStopButton.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemStopButton.Buttons9"))), ((bool)(resources.GetObject("repositoryItemStopButton.Buttons10"))))});
            this.repositoryItemStopButton.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemStopButton.Mask.AutoComplete")));
            this.repositoryItemStopButton.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemStopButton.Mask.BeepOnError")));
            this.repositoryItemStopButton.Mask.EditMask = resources.GetString("repositoryItemStopButton.Mask.EditMask");
            this.repositoryItemStopButton.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemStopButton.Mask.IgnoreMaskBlank")));
            this.repositoryItemStopButton.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemStopButton.Mask.MaskType")));
            this.repositoryItemStopButton.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemStopButton.Mask.PlaceHolder")));
            this.repositoryItemStopButton.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemStopButton.Mask.SaveLiteral")));
            this.repositoryItemStopButton.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemStopButton.Mask.ShowPlaceHolders")));
            this.repositoryItemStopButton.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemStopButton.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemStopButton.Name = "repositoryItemStopButton";
            this.repositoryItemStopButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemStopButton.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemStopButton_ButtonPressed);
            // 
            // mSendItemListContextMenu
            // 
            resources.ApplyResources(this.mSendItemListContextMenu, "mSendItemListContextMenu");
            this.mSendItemListContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mSendItemListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDBFrameToolStripMenuItem,
            this.addRawFrameToolStripMenuItem,
            this.toolStripSeparator1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator3,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator2,
            this.selectAllToolStripMenuItem});
            this.mSendItemListContextMenu.Name = "mSendItemListContextMenu";
            // 
            // addDBFrameToolStripMenuItem
            // 
            resources.ApplyResources(this.addDBFrameToolStripMenuItem, "addDBFrameToolStripMenuItem");
            this.addDBFrameToolStripMenuItem.Name = "addDBFrameToolStripMenuItem";
            this.addDBFrameToolStripMenuItem.Click += new System.EventHandler(this.addDBFrameToolStripMenuItem_Click);
            // 
            // addRawFrameToolStripMenuItem
            // 
            resources.ApplyResources(this.addRawFrameToolStripMenuItem, "addRawFrameToolStripMenuItem");
            this.addRawFrameToolStripMenuItem.Name = "addRawFrameToolStripMenuItem";
            this.addRawFrameToolStripMenuItem.Click += new System.EventHandler(this.addRawFrameToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // SendItemGridControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SendItemList);
            this.Name = "SendItemGridControl";
            this.Load += new System.EventHandler(this.Control_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemChannelComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendItemList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSendItemGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSendButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTriggerTypeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditLabelOctal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditWithDirectCommit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditChSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditGapTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxParity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemStartButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditForHighlightableValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIDDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIDHex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iFramePresenterBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameModelBindingSource)).EndInit();
            this.mSendItemListContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraGrid.GridControl SendItemList;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemChannelComboBox;
        private DevExpress.XtraGrid.Views.Grid.GridView mSendItemGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colChannel;
        private DevExpress.XtraGrid.Columns.GridColumn colTriggerType;
        private DevExpress.XtraGrid.Columns.GridColumn colSend;
        private DevExpress.XtraGrid.Columns.GridColumn colPositionInList;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemTriggerTypeEditor;
        private System.Windows.Forms.BindingSource iFramePresenterBindingSource;
        private System.Windows.Forms.BindingSource frameModelBindingSource;
        private System.Windows.Forms.ContextMenuStrip mSendItemListContextMenu;
        private System.Windows.Forms.ToolStripMenuItem addDBFrameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem addRawFrameToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemSendButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemStartButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditWithDirectCommit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditForHighlightableValue;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private DevExpress.XtraGrid.Columns.GridColumn colDatabaseComment;
        private DevExpress.XtraGrid.Columns.GridColumn colUserComment;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditIDDec;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditIDHex;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemStopButton;
        private DevExpress.XtraGrid.Columns.GridColumn colParity;
        private DevExpress.XtraGrid.Columns.GridColumn colGapTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditGapTime;
        private DevExpress.XtraGrid.Columns.GridColumn colUseChnDefaults;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditChSettings;
        private DevExpress.XtraGrid.Columns.GridColumn colChannelSettingsDisplay;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditLabelOctal;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemComboBoxParity;

    }
}
