namespace JaldaNex.VisualSequencer.GUI
{
    partial class MainControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private System.Windows.Forms.BindingSource mBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn mColIcon;
        private DevExpress.XtraGrid.Columns.GridColumn mColCommand;
        private DevExpress.XtraGrid.Columns.GridColumn mColObject;
        private DevExpress.XtraGrid.Columns.GridColumn mColOperator;
        private DevExpress.XtraGrid.Columns.GridColumn mColOperand;
        private DevExpress.XtraGrid.Columns.GridColumn mColWait;
        private DevExpress.XtraGrid.Columns.GridColumn mColComment;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepositoryItemImageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepositoryItemTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemOperatorComboBoxEdit;
        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.ToolStripButton mToolStripButtonConfigure;
        private System.Windows.Forms.ToolStripButton mToolStripButtonReplayPeriodically;
        private System.Windows.Forms.ToolStripButton mToolStripButtonStartOnMeasurementStart;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator1;
        private System.Windows.Forms.ToolStripButton mToolStripButtonImport;
        private System.Windows.Forms.ToolStripButton mToolStripButtonExport;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mToolStripButtonUndo;
        private System.Windows.Forms.ToolStripButton mToolStripButtonRedo;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator3;
        private System.Windows.Forms.ToolStripButton mToolStripButtonShowCommentColumn;
        private System.Windows.Forms.ToolStripButton mToolStripButtonStart;
        private System.Windows.Forms.ToolStripButton mToolStripButtonStartStep;
        private System.Windows.Forms.ToolStripButton mToolStripButtonPause;
        private System.Windows.Forms.ToolStripButton mToolStripButtonStop;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mRepositoryItemFileBrowserButtonEdit;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator4;
        private Vector.Common.DevExpress.XtraToolTipController mToolTipController;
        private System.Windows.Forms.ToolStripButton mToolStripButtonRunUntilMeasurementStop;
        private System.Windows.Forms.ToolStripButton mToolStripButtonDebugMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemSpecialValueComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemValueTableComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemChannelComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemGenericOperandComboBox;
        private System.Windows.Forms.StatusStrip mStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel mStatusStripLabelValidationState;
        private System.Windows.Forms.ToolStripStatusLabel mStatusStripLabelRunState;
        private System.Windows.Forms.ToolStripButton mToolStripButtonValidate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripStatusLabel mStatusStripLabelDebugMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mRepositoryItemConfigDialogButtonEdit;
        private Vector.PopupList.Editors.RepositoryItemPopupListEdit mRepositoryItemPopupListEditCommands;
        private Vector.PopupList.Editors.RepositoryItemPopupListEdit mRepositoryItemPopupListEditSymbols;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit mRepositoryItemPopupContainerEdit;
        public DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mRepositoryItemRawMessageObjectButtonEdit;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            OnDispose();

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainControl));
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mColCommand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemPopupListEditCommands = new Vector.PopupList.Editors.RepositoryItemPopupListEdit();
            this.mColObject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemPopupListEditSymbols = new Vector.PopupList.Editors.RepositoryItemPopupListEdit();
            this.mColOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemOperatorComboBoxEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mColOperand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mColWait = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemFileBrowserButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mRepositoryItemSpecialValueComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mRepositoryItemValueTableComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mRepositoryItemChannelComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mRepositoryItemGenericOperandComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mRepositoryItemRawMessageObjectButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mRepositoryItemConfigDialogButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mRepositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.mToolTipController = new Vector.Common.DevExpress.XtraToolTipController(this.components);
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mToolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonStartStep = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonReplayPeriodically = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonStartOnMeasurementStart = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonRunUntilMeasurementStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonValidate = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonDebugMode = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonConfigure = new System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonImport = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonShowCommentColumn = new System.Windows.Forms.ToolStripButton();
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mStatusStripLabelValidationState = new System.Windows.Forms.ToolStripStatusLabel();
            this.mStatusStripLabelRunState = new System.Windows.Forms.ToolStripStatusLabel();
            this.mStatusStripLabelDebugMode = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPopupListEditCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPopupListEditSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemOperatorComboBoxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemFileBrowserButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemSpecialValueComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemValueTableComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemChannelComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemGenericOperandComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemRawMessageObjectButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemConfigDialogButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPopupContainerEdit)).BeginInit();
            this.mToolStrip.SuspendLayout();
            this.mStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGridControl
            // 
            this.mGridControl.AllowDrop = true;
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.DataSource = this.mBindingSource;
            this.mGridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.mGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepositoryItemOperatorComboBoxEdit,
            this.mRepositoryItemTextEdit,
            this.mRepositoryItemImageComboBox,
            this.mRepositoryItemFileBrowserButtonEdit,
            this.mRepositoryItemSpecialValueComboBox,
            this.mRepositoryItemValueTableComboBox,
            this.mRepositoryItemChannelComboBox,
            this.mRepositoryItemGenericOperandComboBox,
            this.mRepositoryItemRawMessageObjectButtonEdit,
            this.mRepositoryItemConfigDialogButtonEdit,
            this.mRepositoryItemPopupListEditCommands,
            this.mRepositoryItemPopupListEditSymbols,
            this.mRepositoryItemPopupContainerEdit});
            this.mGridControl.ToolTipController = this.mToolTipController;
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            this.mGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.GridControl_DragDrop);
            this.mGridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.GridControl_DragOver);
            this.mGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridControl_MouseDown);
            this.mGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridControl_MouseMove);
            this.mGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridControl_MouseUp);
            // 
            // mBindingSource
            // 
            this.mBindingSource.DataSource = typeof(JaldaNex.VisualSequencer.Model.Step);
            this.mBindingSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.BindingSourceStep_AddingNew);
            // 
            // mGridView
            // 
            this.mGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.BackColor")));
            this.mGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.ForeColor")));
            this.mGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColIcon,
            this.mColCommand,
            this.mColObject,
            this.mColOperator,
            this.mColOperand,
            this.mColWait,
            this.mColComment});
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsCustomization.AllowSort = false;
            this.mGridView.OptionsDetail.EnableDetailToolTip = true;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mGridView.OptionsLayout.StoreAllOptions = true;
            this.mGridView.OptionsLayout.StoreAppearance = true;
            this.mGridView.OptionsMenu.EnableColumnMenu = false;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.ColumnAutoWidth = false;
            this.mGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.PaintStyleName = "WindowsXP";
            this.mGridView.RowHeight = 20;
            this.mGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.GridView_RowCellClick);
            this.mGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView_CustomDrawCell);
            this.mGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridView_RowCellStyle);
            this.mGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
            this.mGridView.HiddenEditor += new System.EventHandler(this.GridView_HiddenEditor);
            this.mGridView.ShownEditor += new System.EventHandler(this.GridView_ShownEditor);
            this.mGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
            this.mGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.GridView_FocusedColumnChanged);
            this.mGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView_KeyDown);
            this.mGridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.GridView_InvalidValueException);
            // 
            // mColIcon
            // 
            this.mColIcon.ColumnEdit = this.mRepositoryItemImageComboBox;
            this.mColIcon.FieldName = "CommandImageNum";
            this.mColIcon.MaxWidth = 25;
            this.mColIcon.MinWidth = 25;
            this.mColIcon.Name = "mColIcon";
            this.mColIcon.OptionsColumn.AllowEdit = false;
            this.mColIcon.OptionsColumn.AllowFocus = false;
            this.mColIcon.OptionsColumn.AllowMove = false;
            this.mColIcon.OptionsColumn.AllowSize = false;
            this.mColIcon.OptionsColumn.FixedWidth = true;
            this.mColIcon.OptionsColumn.ReadOnly = true;
            this.mColIcon.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(this.mColIcon, "mColIcon");
            // 
            // mRepositoryItemImageComboBox
            // 
            resources.ApplyResources(this.mRepositoryItemImageComboBox, "mRepositoryItemImageComboBox");
            this.mRepositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemImageComboBox.Buttons")))),});
            this.mRepositoryItemImageComboBox.Name = "mRepositoryItemImageComboBox";
            // 
            // mColCommand
            // 
            this.mColCommand.ColumnEdit = this.mRepositoryItemPopupListEditCommands;
            this.mColCommand.FieldName = "CommandEditValue";
            this.mColCommand.MinWidth = 50;
            this.mColCommand.Name = "mColCommand";
            this.mColCommand.OptionsColumn.AllowMove = false;
            this.mColCommand.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.mColCommand, "mColCommand");
            // 
            // mRepositoryItemPopupListEditCommands
            // 
            this.mRepositoryItemPopupListEditCommands.AllowFreeInputText = false;
            resources.ApplyResources(this.mRepositoryItemPopupListEditCommands, "mRepositoryItemPopupListEditCommands");
            this.mRepositoryItemPopupListEditCommands.CustomButtonImage = null;
            this.mRepositoryItemPopupListEditCommands.ItemSelectionButtonImage = null;
            this.mRepositoryItemPopupListEditCommands.Name = "mRepositoryItemPopupListEditCommands";
            this.mRepositoryItemPopupListEditCommands.ShowCustomButton = false;
            this.mRepositoryItemPopupListEditCommands.ShowDropDownArrow = true;
            this.mRepositoryItemPopupListEditCommands.ShowItemSelectionButton = false;
            // 
            // mColObject
            // 
            this.mColObject.ColumnEdit = this.mRepositoryItemPopupListEditSymbols;
            this.mColObject.FieldName = "Object";
            this.mColObject.MinWidth = 50;
            this.mColObject.Name = "mColObject";
            this.mColObject.OptionsColumn.AllowMove = false;
            this.mColObject.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.mColObject, "mColObject");
            // 
            // mRepositoryItemPopupListEditSymbols
            // 
            this.mRepositoryItemPopupListEditSymbols.AllowFreeInputText = false;
            resources.ApplyResources(this.mRepositoryItemPopupListEditSymbols, "mRepositoryItemPopupListEditSymbols");
            this.mRepositoryItemPopupListEditSymbols.CustomButtonImage = null;
            this.mRepositoryItemPopupListEditSymbols.ItemSelectionButtonImage = null;
            this.mRepositoryItemPopupListEditSymbols.Name = "mRepositoryItemPopupListEditSymbols";
            this.mRepositoryItemPopupListEditSymbols.ShowCustomButton = false;
            this.mRepositoryItemPopupListEditSymbols.ShowDropDownArrow = true;
            this.mRepositoryItemPopupListEditSymbols.ShowItemSelectionButton = true;
            // 
            // mColOperator
            // 
            this.mColOperator.ColumnEdit = this.mRepositoryItemOperatorComboBoxEdit;
            this.mColOperator.FieldName = "Operator";
            this.mColOperator.MinWidth = 50;
            this.mColOperator.Name = "mColOperator";
            this.mColOperator.OptionsColumn.AllowMove = false;
            this.mColOperator.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.mColOperator, "mColOperator");
            // 
            // mRepositoryItemOperatorComboBoxEdit
            // 
            this.mRepositoryItemOperatorComboBoxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemOperatorComboBoxEdit.Buttons")))),});
            this.mRepositoryItemOperatorComboBoxEdit.DropDownRows = 15;
            this.mRepositoryItemOperatorComboBoxEdit.ImmediatePopup = true;
            this.mRepositoryItemOperatorComboBoxEdit.Name = "mRepositoryItemOperatorComboBoxEdit";
            this.mRepositoryItemOperatorComboBoxEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            // 
            // mColOperand
            // 
            this.mColOperand.ColumnEdit = this.mRepositoryItemTextEdit;
            this.mColOperand.FieldName = "Operand";
            this.mColOperand.MinWidth = 50;
            this.mColOperand.Name = "mColOperand";
            this.mColOperand.OptionsColumn.AllowMove = false;
            this.mColOperand.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.mColOperand, "mColOperand");
            // 
            // mRepositoryItemTextEdit
            // 
            resources.ApplyResources(this.mRepositoryItemTextEdit, "mRepositoryItemTextEdit");
            this.mRepositoryItemTextEdit.Name = "mRepositoryItemTextEdit";
            // 
            // mColWait
            // 
            this.mColWait.ColumnEdit = this.mRepositoryItemTextEdit;
            this.mColWait.FieldName = "WaitAfterCommand";
            this.mColWait.MinWidth = 50;
            this.mColWait.Name = "mColWait";
            this.mColWait.OptionsColumn.AllowMove = false;
            this.mColWait.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.mColWait, "mColWait");
            // 
            // mColComment
            // 
            this.mColComment.ColumnEdit = this.mRepositoryItemTextEdit;
            this.mColComment.FieldName = "Comment";
            this.mColComment.MinWidth = 100;
            this.mColComment.Name = "mColComment";
            this.mColComment.OptionsColumn.AllowMove = false;
            this.mColComment.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.mColComment, "mColComment");
            // 
            // mRepositoryItemFileBrowserButtonEdit
            // 
            resources.ApplyResources(this.mRepositoryItemFileBrowserButtonEdit, "mRepositoryItemFileBrowserButtonEdit");
            this.mRepositoryItemFileBrowserButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mRepositoryItemFileBrowserButtonEdit.Name = "mRepositoryItemFileBrowserButtonEdit";
            this.mRepositoryItemFileBrowserButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemFileBrowserButtonEdit_ButtonClick);
            // 
            // mRepositoryItemSpecialValueComboBox
            // 
            this.mRepositoryItemSpecialValueComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemSpecialValueComboBox.Buttons")))),});
            this.mRepositoryItemSpecialValueComboBox.DropDownRows = 15;
            this.mRepositoryItemSpecialValueComboBox.ImmediatePopup = true;
            this.mRepositoryItemSpecialValueComboBox.Name = "mRepositoryItemSpecialValueComboBox";
            this.mRepositoryItemSpecialValueComboBox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            // 
            // mRepositoryItemValueTableComboBox
            // 
            this.mRepositoryItemValueTableComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemValueTableComboBox.Buttons")))),});
            this.mRepositoryItemValueTableComboBox.DropDownRows = 15;
            this.mRepositoryItemValueTableComboBox.ImmediatePopup = true;
            this.mRepositoryItemValueTableComboBox.Name = "mRepositoryItemValueTableComboBox";
            this.mRepositoryItemValueTableComboBox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.mRepositoryItemValueTableComboBox.Sorted = true;
            // 
            // mRepositoryItemChannelComboBox
            // 
            this.mRepositoryItemChannelComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemChannelComboBox.Buttons")))),});
            this.mRepositoryItemChannelComboBox.DropDownRows = 15;
            this.mRepositoryItemChannelComboBox.ImmediatePopup = true;
            this.mRepositoryItemChannelComboBox.Name = "mRepositoryItemChannelComboBox";
            this.mRepositoryItemChannelComboBox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            // 
            // mRepositoryItemGenericOperandComboBox
            // 
            this.mRepositoryItemGenericOperandComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemGenericOperandComboBox.Buttons")))),});
            this.mRepositoryItemGenericOperandComboBox.DropDownRows = 15;
            this.mRepositoryItemGenericOperandComboBox.ImmediatePopup = true;
            this.mRepositoryItemGenericOperandComboBox.Name = "mRepositoryItemGenericOperandComboBox";
            this.mRepositoryItemGenericOperandComboBox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            // 
            // mRepositoryItemRawMessageObjectButtonEdit
            // 
            resources.ApplyResources(this.mRepositoryItemRawMessageObjectButtonEdit, "mRepositoryItemRawMessageObjectButtonEdit");
            this.mRepositoryItemRawMessageObjectButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mRepositoryItemRawMessageObjectButtonEdit.Name = "mRepositoryItemRawMessageObjectButtonEdit";
            this.mRepositoryItemRawMessageObjectButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemRawMessageObjectButtonEdit_ButtonClick);
            // 
            // mRepositoryItemConfigDialogButtonEdit
            // 
            resources.ApplyResources(this.mRepositoryItemConfigDialogButtonEdit, "mRepositoryItemConfigDialogButtonEdit");
            this.mRepositoryItemConfigDialogButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mRepositoryItemConfigDialogButtonEdit.Name = "mRepositoryItemConfigDialogButtonEdit";
            this.mRepositoryItemConfigDialogButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mRepositoryItemConfigDialogButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemConfigDialogButtonEdit_ButtonClick);
            // 
            // mRepositoryItemPopupContainerEdit
            // 
            resources.ApplyResources(this.mRepositoryItemPopupContainerEdit, "mRepositoryItemPopupContainerEdit");
            this.mRepositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mRepositoryItemPopupContainerEdit.Name = "mRepositoryItemPopupContainerEdit";
            this.mRepositoryItemPopupContainerEdit.PopupFormSize = new System.Drawing.Size(500, 500);
            this.mRepositoryItemPopupContainerEdit.ShowPopupCloseButton = false;
            this.mRepositoryItemPopupContainerEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.mRepositoryItemPopupContainerEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.RepositoryItemPopupContainerEdit_QueryPopUp);
            this.mRepositoryItemPopupContainerEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.RepositoryItemPopupContainerEdit_Closed);
            // 
            // mToolTipController
            // 
            this.mToolTipController.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.Appearance.BackColor")));
            this.mToolTipController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.Appearance.ForeColor")));
            this.mToolTipController.Appearance.Options.UseBackColor = true;
            this.mToolTipController.Appearance.Options.UseForeColor = true;
            this.mToolTipController.AppearanceTitle.BackColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.AppearanceTitle.BackColor")));
            this.mToolTipController.AppearanceTitle.ForeColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.AppearanceTitle.ForeColor")));
            this.mToolTipController.AppearanceTitle.Options.UseBackColor = true;
            this.mToolTipController.AppearanceTitle.Options.UseForeColor = true;
            this.mToolTipController.MaxWidth = 500;
            this.mToolTipController.UseNativeLookAndFeel = true;
            this.mToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipController_GetActiveObjectInfo);
            // 
            // mToolStrip
            // 
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonStart,
            this.mToolStripButtonStartStep,
            this.mToolStripButtonStop,
            this.mToolStripButtonPause,
            this.mToolStripSeparator1,
            this.mToolStripButtonReplayPeriodically,
            this.mToolStripButtonStartOnMeasurementStart,
            this.mToolStripButtonRunUntilMeasurementStop,
            this.toolStripSeparator1,
            this.mToolStripButtonValidate,
            this.mToolStripButtonDebugMode,
            this.mToolStripButtonConfigure,
            this.mToolStripSeparator2,
            this.mToolStripButtonImport,
            this.mToolStripButtonExport,
            this.mToolStripSeparator3,
            this.mToolStripButtonUndo,
            this.mToolStripButtonRedo,
            this.mToolStripSeparator4,
            this.mToolStripButtonShowCommentColumn});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            // 
            // mToolStripButtonStart
            // 
            this.mToolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonStart.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Run;
            resources.ApplyResources(this.mToolStripButtonStart, "mToolStripButtonStart");
            this.mToolStripButtonStart.Name = "mToolStripButtonStart";
            this.mToolStripButtonStart.Click += new System.EventHandler(this.ToolStripButtonStart_Click);
            // 
            // mToolStripButtonStartStep
            // 
            this.mToolStripButtonStartStep.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonStartStep.Image = global::JaldaNex.VisualSequencer.Properties.Resources.RunStep;
            resources.ApplyResources(this.mToolStripButtonStartStep, "mToolStripButtonStartStep");
            this.mToolStripButtonStartStep.Name = "mToolStripButtonStartStep";
            this.mToolStripButtonStartStep.Click += new System.EventHandler(this.ToolStripButtonStartStepwise_Click);
            // 
            // mToolStripButtonStop
            // 
            this.mToolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonStop.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Stop;
            resources.ApplyResources(this.mToolStripButtonStop, "mToolStripButtonStop");
            this.mToolStripButtonStop.Name = "mToolStripButtonStop";
            this.mToolStripButtonStop.Click += new System.EventHandler(this.ToolStripButtonStop_Click);
            // 
            // mToolStripButtonPause
            // 
            this.mToolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonPause.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Pause;
            resources.ApplyResources(this.mToolStripButtonPause, "mToolStripButtonPause");
            this.mToolStripButtonPause.Name = "mToolStripButtonPause";
            this.mToolStripButtonPause.Click += new System.EventHandler(this.ToolStripButtonPause_Click);
            // 
            // mToolStripSeparator1
            // 
            this.mToolStripSeparator1.Name = "mToolStripSeparator1";
            resources.ApplyResources(this.mToolStripSeparator1, "mToolStripSeparator1");
            // 
            // mToolStripButtonReplayPeriodically
            // 
            this.mToolStripButtonReplayPeriodically.CheckOnClick = true;
            this.mToolStripButtonReplayPeriodically.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonReplayPeriodically.Image = global::JaldaNex.VisualSequencer.Properties.Resources.ReplayPeriodically;
            resources.ApplyResources(this.mToolStripButtonReplayPeriodically, "mToolStripButtonReplayPeriodically");
            this.mToolStripButtonReplayPeriodically.Name = "mToolStripButtonReplayPeriodically";
            this.mToolStripButtonReplayPeriodically.CheckedChanged += new System.EventHandler(this.ToolStripButtonReplayPeriodically_CheckedChanged);
            // 
            // mToolStripButtonStartOnMeasurementStart
            // 
            this.mToolStripButtonStartOnMeasurementStart.CheckOnClick = true;
            this.mToolStripButtonStartOnMeasurementStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonStartOnMeasurementStart.Image = global::JaldaNex.VisualSequencer.Properties.Resources.StartOnMeasurementStart;
            resources.ApplyResources(this.mToolStripButtonStartOnMeasurementStart, "mToolStripButtonStartOnMeasurementStart");
            this.mToolStripButtonStartOnMeasurementStart.Name = "mToolStripButtonStartOnMeasurementStart";
            this.mToolStripButtonStartOnMeasurementStart.CheckedChanged += new System.EventHandler(this.ToolStripButtonStartOnMeasurementStart_CheckedChanged);
            // 
            // mToolStripButtonRunUntilMeasurementStop
            // 
            this.mToolStripButtonRunUntilMeasurementStop.CheckOnClick = true;
            this.mToolStripButtonRunUntilMeasurementStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonRunUntilMeasurementStop.Image = global::JaldaNex.VisualSequencer.Properties.Resources.RunUntilMeasurementEnd;
            resources.ApplyResources(this.mToolStripButtonRunUntilMeasurementStop, "mToolStripButtonRunUntilMeasurementStop");
            this.mToolStripButtonRunUntilMeasurementStop.Name = "mToolStripButtonRunUntilMeasurementStop";
            this.mToolStripButtonRunUntilMeasurementStop.CheckedChanged += new System.EventHandler(this.ToolStripButtonRunUntilMeasurementStop_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mToolStripButtonValidate
            // 
            this.mToolStripButtonValidate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonValidate.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Validation;
            resources.ApplyResources(this.mToolStripButtonValidate, "mToolStripButtonValidate");
            this.mToolStripButtonValidate.Name = "mToolStripButtonValidate";
            this.mToolStripButtonValidate.Click += new System.EventHandler(this.ToolStripButtonValidate_Click);
            // 
            // mToolStripButtonDebugMode
            // 
            this.mToolStripButtonDebugMode.CheckOnClick = true;
            this.mToolStripButtonDebugMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonDebugMode.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Debug;
            resources.ApplyResources(this.mToolStripButtonDebugMode, "mToolStripButtonDebugMode");
            this.mToolStripButtonDebugMode.Name = "mToolStripButtonDebugMode";
            this.mToolStripButtonDebugMode.CheckedChanged += new System.EventHandler(this.ToolStripButtonDebugMode_CheckedChanged);
            // 
            // mToolStripButtonConfigure
            // 
            this.mToolStripButtonConfigure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonConfigure.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Editor;
            resources.ApplyResources(this.mToolStripButtonConfigure, "mToolStripButtonConfigure");
            this.mToolStripButtonConfigure.Name = "mToolStripButtonConfigure";
            this.mToolStripButtonConfigure.Click += new System.EventHandler(this.ToolStripButtonConfigure_Click);
            // 
            // mToolStripSeparator2
            // 
            this.mToolStripSeparator2.Name = "mToolStripSeparator2";
            resources.ApplyResources(this.mToolStripSeparator2, "mToolStripSeparator2");
            // 
            // mToolStripButtonImport
            // 
            this.mToolStripButtonImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonImport.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Import;
            resources.ApplyResources(this.mToolStripButtonImport, "mToolStripButtonImport");
            this.mToolStripButtonImport.Name = "mToolStripButtonImport";
            this.mToolStripButtonImport.Click += new System.EventHandler(this.ToolStripButtonImport_Click);
            // 
            // mToolStripButtonExport
            // 
            this.mToolStripButtonExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonExport.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Export;
            resources.ApplyResources(this.mToolStripButtonExport, "mToolStripButtonExport");
            this.mToolStripButtonExport.Name = "mToolStripButtonExport";
            this.mToolStripButtonExport.Click += new System.EventHandler(this.ToolStripButtonExport_Click);
            // 
            // mToolStripSeparator3
            // 
            this.mToolStripSeparator3.Name = "mToolStripSeparator3";
            resources.ApplyResources(this.mToolStripSeparator3, "mToolStripSeparator3");
            // 
            // mToolStripButtonUndo
            // 
            this.mToolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonUndo.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Undo;
            resources.ApplyResources(this.mToolStripButtonUndo, "mToolStripButtonUndo");
            this.mToolStripButtonUndo.Name = "mToolStripButtonUndo";
            this.mToolStripButtonUndo.Click += new System.EventHandler(this.ToolStripButtonUndo_Click);
            // 
            // mToolStripButtonRedo
            // 
            this.mToolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonRedo.Image = global::JaldaNex.VisualSequencer.Properties.Resources.Redo;
            resources.ApplyResources(this.mToolStripButtonRedo, "mToolStripButtonRedo");
            this.mToolStripButtonRedo.Name = "mToolStripButtonRedo";
            this.mToolStripButtonRedo.Click += new System.EventHandler(this.ToolStripButtonRedo_Click);
            // 
            // mToolStripSeparator4
            // 
            this.mToolStripSeparator4.Name = "mToolStripSeparator4";
            resources.ApplyResources(this.mToolStripSeparator4, "mToolStripSeparator4");
            // 
            // mToolStripButtonShowCommentColumn
            // 
            this.mToolStripButtonShowCommentColumn.CheckOnClick = true;
            this.mToolStripButtonShowCommentColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonShowCommentColumn.Image = global::JaldaNex.VisualSequencer.Properties.Resources.ShowColumn;
            resources.ApplyResources(this.mToolStripButtonShowCommentColumn, "mToolStripButtonShowCommentColumn");
            this.mToolStripButtonShowCommentColumn.Name = "mToolStripButtonShowCommentColumn";
            this.mToolStripButtonShowCommentColumn.CheckedChanged += new System.EventHandler(this.ToolStripButtonShowCommentColumn_CheckedChanged);
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mStatusStripLabelValidationState,
            this.mStatusStripLabelRunState,
            this.mStatusStripLabelDebugMode});
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Name = "mStatusStrip";
            this.mStatusStrip.SizingGrip = false;
            // 
            // mStatusStripLabelValidationState
            // 
            this.mStatusStripLabelValidationState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.mStatusStripLabelValidationState.Image = global::JaldaNex.VisualSequencer.Properties.Resources.ValidationError;
            this.mStatusStripLabelValidationState.Name = "mStatusStripLabelValidationState";
            resources.ApplyResources(this.mStatusStripLabelValidationState, "mStatusStripLabelValidationState");
            // 
            // mStatusStripLabelRunState
            // 
            this.mStatusStripLabelRunState.Name = "mStatusStripLabelRunState";
            resources.ApplyResources(this.mStatusStripLabelRunState, "mStatusStripLabelRunState");
            this.mStatusStripLabelRunState.Spring = true;
            // 
            // mStatusStripLabelDebugMode
            // 
            this.mStatusStripLabelDebugMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.mStatusStripLabelDebugMode.Name = "mStatusStripLabelDebugMode";
            resources.ApplyResources(this.mStatusStripLabelDebugMode, "mStatusStripLabelDebugMode");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGridControl);
            this.Controls.Add(this.mStatusStrip);
            this.Controls.Add(this.mToolStrip);
            this.Name = "MainControl";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainControl_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPopupListEditCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPopupListEditSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemOperatorComboBoxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemFileBrowserButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemSpecialValueComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemValueTableComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemChannelComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemGenericOperandComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemRawMessageObjectButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemConfigDialogButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPopupContainerEdit)).EndInit();
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
