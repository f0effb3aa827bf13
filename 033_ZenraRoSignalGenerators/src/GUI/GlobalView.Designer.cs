namespace ZenraRo.SignalGenerators.GUI
{
    partial class GlobalView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl mTabControl;
        private System.Windows.Forms.TabPage mTabPageGenerators;
        private System.Windows.Forms.TabPage mTabPageReplay;
        private DevExpress.XtraGrid.GridControl mGridControlSignalGenerators;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewSignalGenerators;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigGeneratorState;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigActive;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigSymbolName;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigNetwork;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigNode;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigMessage;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepoItemStateImageComboBox;
        private System.Windows.Forms.ImageList mStateImageList;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mRepoItemStartStopPauseButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigControl;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigDatabase;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigGeneratorType;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepoItemActiveCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepoItemGenTypeImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigUniqueGeneratorID;
        private DevExpress.XtraGrid.Columns.GridColumn mColSigSettings;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mRepoItemSettingsButtonEdit;
        private System.Windows.Forms.ContextMenuStrip mSigContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mStartStopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPauseContinueToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mAddSignalsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mRemoveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mCommonSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mActivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDeactivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddVariablesToolStripMenuItem;
        private DevExpress.XtraGrid.GridControl mGridControlReplay;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewReplay;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepGeneratorState;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepActive;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepDatabase;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepSymbolName;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepNode;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepMessage;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepLogfile;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepUniqueGeneratorID;
        private System.Windows.Forms.Button mBtAddLogFile;
        private System.Windows.Forms.ContextMenuStrip mRepContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mRepAddFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mRepRemoveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mRepAddSymbolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mRepReplaceFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mRepVerifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mRepActivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mRepDeactivateToolStripMenuItem;
        private System.Windows.Forms.Button mbtHelpGenerators;
        private System.Windows.Forms.Button mBtHelpReplay;
        private System.Windows.Forms.BindingSource mSignalsGeneratorTableBindingSource;
        private System.Windows.Forms.BindingSource mReplayTableBindingSource;
        private DevExpress.XtraEditors.Repository.PersistentRepository mGlobalEditorRepository;
        private DevExpress.XtraGrid.Columns.GridColumn mColRepNetwork;
        private System.Windows.Forms.ImageList mSymbolImageList;
        private System.Windows.Forms.Button mBtAddVariable;
        private System.Windows.Forms.Button mBtAddSignal;
        private System.Windows.Forms.ToolStripMenuItem mDuplicateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mChangeSymbolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mChangeWithSignalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mChangeWithVariableToolStripMenuItem;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalView));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mGridControlSignalGenerators = new DevExpress.XtraGrid.GridControl();
            this.mSigContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mStartStopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPauseContinueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mAddSignalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddVariablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDuplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRemoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mCommonSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mActivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeactivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mChangeSymbolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mChangeWithSignalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mChangeWithVariableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSignalsGeneratorTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mGlobalEditorRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.mRepoItemSettingsButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mRepoItemActiveCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mRepoItemStateImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mStateImageList = new System.Windows.Forms.ImageList(this.components);
            this.mRepoItemGenTypeImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mRepoItemStartStopPauseButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mGridViewSignalGenerators = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColSigGeneratorState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigSymbolName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigGeneratorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigSettings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigNetwork = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigNode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSigUniqueGeneratorID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mSymbolImageList = new System.Windows.Forms.ImageList(this.components);
            this.mbtHelpGenerators = new System.Windows.Forms.Button();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mTabPageGenerators = new System.Windows.Forms.TabPage();
            this.mBtAddVariable = new System.Windows.Forms.Button();
            this.mBtAddSignal = new System.Windows.Forms.Button();
            this.mTabPageReplay = new System.Windows.Forms.TabPage();
            this.mBtHelpReplay = new System.Windows.Forms.Button();
            this.mBtAddLogFile = new System.Windows.Forms.Button();
            this.mGridControlReplay = new DevExpress.XtraGrid.GridControl();
            this.mRepContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mRepAddFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRepAddSymbolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRepRemoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mRepReplaceFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRepVerifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mRepActivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRepDeactivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mReplayTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mGridViewReplay = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColRepGeneratorState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRepSymbolName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRepActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRepDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRepNetwork = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRepNode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRepMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRepLogfile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColRepUniqueGeneratorID = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlSignalGenerators)).BeginInit();
            this.mSigContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSignalsGeneratorTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemSettingsButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemActiveCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemStateImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemGenTypeImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemStartStopPauseButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewSignalGenerators)).BeginInit();
            this.mTabControl.SuspendLayout();
            this.mTabPageGenerators.SuspendLayout();
            this.mTabPageReplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlReplay)).BeginInit();
            this.mRepContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReplayTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewReplay)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControlSignalGenerators
            // 
            this.mGridControlSignalGenerators.AllowDrop = true;
            resources.ApplyResources(this.mGridControlSignalGenerators, "mGridControlSignalGenerators");
            this.mGridControlSignalGenerators.ContextMenuStrip = this.mSigContextMenuStrip;
            this.mGridControlSignalGenerators.DataSource = this.mSignalsGeneratorTableBindingSource;
            this.mGridControlSignalGenerators.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mGridControlSignalGenerators.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.mGridControlSignalGenerators.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGridControlSignalGenerators.EmbeddedNavigator.Anchor")));
            this.mGridControlSignalGenerators.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("mGridControlSignalGenerators.EmbeddedNavigator.BackgroundImageLayout")));
            this.mGridControlSignalGenerators.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGridControlSignalGenerators.EmbeddedNavigator.ImeMode")));
            this.mGridControlSignalGenerators.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("mGridControlSignalGenerators.EmbeddedNavigator.TextLocation")));
            this.mGridControlSignalGenerators.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mGridControlSignalGenerators.EmbeddedNavigator.ToolTipIconType")));
            this.mGridControlSignalGenerators.ExternalRepository = this.mGlobalEditorRepository;
            this.mGridControlSignalGenerators.MainView = this.mGridViewSignalGenerators;
            this.mGridControlSignalGenerators.Name = "mGridControlSignalGenerators";
            this.mGridControlSignalGenerators.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewSignalGenerators});
            this.mGridControlSignalGenerators.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mGridControlSignalGenerators_MouseDoubleClick);
            this.mGridControlSignalGenerators.DragLeave += new System.EventHandler(this.mGridControlSignalGenerators_DragLeave);
            this.mGridControlSignalGenerators.DragOver += new System.Windows.Forms.DragEventHandler(this.mGridControlSignalGenerators_DragOver);
            this.mGridControlSignalGenerators.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGridControlSignalGenerators_DragDrop);
            this.mGridControlSignalGenerators.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGridControlSignalGenerators_MouseMove);
            this.mGridControlSignalGenerators.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridControlSignalGenerators_MouseDown);
            // 
            // mSigContextMenuStrip
            // 
            this.mSigContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mStartStopToolStripMenuItem,
            this.mPauseContinueToolStripMenuItem,
            this.toolStripMenuItem1,
            this.mAddSignalsToolStripMenuItem,
            this.mAddVariablesToolStripMenuItem,
            this.mDuplicateToolStripMenuItem,
            this.mRemoveToolStripMenuItem,
            this.toolStripMenuItem2,
            this.mCommonSettingsToolStripMenuItem,
            this.mActivateToolStripMenuItem,
            this.mDeactivateToolStripMenuItem,
            this.toolStripSeparator1,
            this.mChangeSymbolToolStripMenuItem});
            this.mSigContextMenuStrip.Name = "mSigContextMenuStrip";
            resources.ApplyResources(this.mSigContextMenuStrip, "mSigContextMenuStrip");
            this.mSigContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mSigContextMenuStrip_ItemClicked);
            this.mSigContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mSigContextMenuStrip_Opening);
            // 
            // mStartStopToolStripMenuItem
            // 
            this.mStartStopToolStripMenuItem.Name = "mStartStopToolStripMenuItem";
            resources.ApplyResources(this.mStartStopToolStripMenuItem, "mStartStopToolStripMenuItem");
            // 
            // mPauseContinueToolStripMenuItem
            // 
            this.mPauseContinueToolStripMenuItem.Name = "mPauseContinueToolStripMenuItem";
            resources.ApplyResources(this.mPauseContinueToolStripMenuItem, "mPauseContinueToolStripMenuItem");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // mAddSignalsToolStripMenuItem
            // 
            this.mAddSignalsToolStripMenuItem.Name = "mAddSignalsToolStripMenuItem";
            resources.ApplyResources(this.mAddSignalsToolStripMenuItem, "mAddSignalsToolStripMenuItem");
            // 
            // mAddVariablesToolStripMenuItem
            // 
            this.mAddVariablesToolStripMenuItem.Name = "mAddVariablesToolStripMenuItem";
            resources.ApplyResources(this.mAddVariablesToolStripMenuItem, "mAddVariablesToolStripMenuItem");
            // 
            // mDuplicateToolStripMenuItem
            // 
            this.mDuplicateToolStripMenuItem.Name = "mDuplicateToolStripMenuItem";
            resources.ApplyResources(this.mDuplicateToolStripMenuItem, "mDuplicateToolStripMenuItem");
            // 
            // mRemoveToolStripMenuItem
            // 
            this.mRemoveToolStripMenuItem.Name = "mRemoveToolStripMenuItem";
            resources.ApplyResources(this.mRemoveToolStripMenuItem, "mRemoveToolStripMenuItem");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // mCommonSettingsToolStripMenuItem
            // 
            this.mCommonSettingsToolStripMenuItem.Name = "mCommonSettingsToolStripMenuItem";
            resources.ApplyResources(this.mCommonSettingsToolStripMenuItem, "mCommonSettingsToolStripMenuItem");
            // 
            // mActivateToolStripMenuItem
            // 
            this.mActivateToolStripMenuItem.Name = "mActivateToolStripMenuItem";
            resources.ApplyResources(this.mActivateToolStripMenuItem, "mActivateToolStripMenuItem");
            // 
            // mDeactivateToolStripMenuItem
            // 
            this.mDeactivateToolStripMenuItem.Name = "mDeactivateToolStripMenuItem";
            resources.ApplyResources(this.mDeactivateToolStripMenuItem, "mDeactivateToolStripMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mChangeSymbolToolStripMenuItem
            // 
            this.mChangeSymbolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mChangeWithSignalToolStripMenuItem,
            this.mChangeWithVariableToolStripMenuItem});
            this.mChangeSymbolToolStripMenuItem.Name = "mChangeSymbolToolStripMenuItem";
            resources.ApplyResources(this.mChangeSymbolToolStripMenuItem, "mChangeSymbolToolStripMenuItem");
            this.mChangeSymbolToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mChangeSymbolToolStripMenuItem_DropDownItemClicked);
            // 
            // mChangeWithSignalToolStripMenuItem
            // 
            this.mChangeWithSignalToolStripMenuItem.Name = "mChangeWithSignalToolStripMenuItem";
            resources.ApplyResources(this.mChangeWithSignalToolStripMenuItem, "mChangeWithSignalToolStripMenuItem");
            // 
            // mChangeWithVariableToolStripMenuItem
            // 
            this.mChangeWithVariableToolStripMenuItem.Name = "mChangeWithVariableToolStripMenuItem";
            resources.ApplyResources(this.mChangeWithVariableToolStripMenuItem, "mChangeWithVariableToolStripMenuItem");
            // 
            // mSignalsGeneratorTableBindingSource
            // 
            this.mSignalsGeneratorTableBindingSource.DataSource = typeof(ZenraRo.SignalGenerators.Model.SignalGeneratorData.GeneratorDataTable);
            this.mSignalsGeneratorTableBindingSource.Filter = "GeneratorType <> 7";
            // 
            // mGlobalEditorRepository
            // 
            this.mGlobalEditorRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepoItemSettingsButtonEdit,
            this.mRepoItemActiveCheckEdit,
            this.mRepoItemStateImageComboBox,
            this.mRepoItemGenTypeImageComboBox,
            this.mRepoItemStartStopPauseButtonEdit});
            // 
            // mRepoItemActiveCheckEdit
            // 
            resources.ApplyResources(this.mRepoItemActiveCheckEdit, "mRepoItemActiveCheckEdit");
            this.mRepoItemActiveCheckEdit.Name = "mRepoItemActiveCheckEdit";
            this.mRepoItemActiveCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.mRepoItemActiveCheckEdit_EditValueChanging);
            this.mRepoItemActiveCheckEdit.CheckedChanged += new System.EventHandler(this.mRepoItemActiveCheckEdit_CheckedChanged);
            // 
            // mRepoItemStateImageComboBox
            // 
            resources.ApplyResources(this.mRepoItemStateImageComboBox, "mRepoItemStateImageComboBox");
            this.mRepoItemStateImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepoItemStateImageComboBox.Buttons"))))});
            this.mRepoItemStateImageComboBox.Name = "mRepoItemStateImageComboBox";
            this.mRepoItemStateImageComboBox.SmallImages = this.mStateImageList;
            // 
            // mStateImageList
            // 
            this.mStateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mStateImageList.ImageStream")));
            this.mStateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mStateImageList.Images.SetKeyName(0, "State_Stop.png");
            this.mStateImageList.Images.SetKeyName(1, "State_Pause.png");
            this.mStateImageList.Images.SetKeyName(2, "State_Start.png");
            this.mStateImageList.Images.SetKeyName(3, "State_Invalid.png");
            // 
            // mRepoItemGenTypeImageComboBox
            // 
            resources.ApplyResources(this.mRepoItemGenTypeImageComboBox, "mRepoItemGenTypeImageComboBox");
            this.mRepoItemGenTypeImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepoItemGenTypeImageComboBox.Buttons"))))});
            this.mRepoItemGenTypeImageComboBox.Name = "mRepoItemGenTypeImageComboBox";
            this.mRepoItemGenTypeImageComboBox.SelectedValueChanged += new System.EventHandler(this.mRepoItemGenTypeImageComboBox_SelectedValueChanged);
            // 
            // mRepoItemSettingsButtonEdit
            // 
            resources.ApplyResources(this.mRepoItemSettingsButtonEdit, "mRepoItemSettingsButtonEdit");
            editorButtonImageOptions1.Image = global::ZenraRo.SignalGenerators.Properties.Resources.Properties1;
            this.mRepoItemSettingsButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepoItemSettingsButtonEdit.Buttons"))), resources.GetString("mRepoItemSettingsButtonEdit.Buttons1"), ((int)(resources.GetObject("mRepoItemSettingsButtonEdit.Buttons2"))), ((bool)(resources.GetObject("mRepoItemSettingsButtonEdit.Buttons3"))), ((bool)(resources.GetObject("mRepoItemSettingsButtonEdit.Buttons4"))), ((bool)(resources.GetObject("mRepoItemSettingsButtonEdit.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("mRepoItemSettingsButtonEdit.Buttons6"), resources.GetObject("mRepoItemSettingsButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mRepoItemSettingsButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("mRepoItemSettingsButtonEdit.Buttons9"))))});
            this.mRepoItemSettingsButtonEdit.Name = "mRepoItemSettingsButtonEdit";
            this.mRepoItemSettingsButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mRepoItemSettingsButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.mRepoItemSettingsButtonEdit_ButtonClick);
            // 
            // mRepoItemStartStopPauseButtonEdit
            // 
            resources.ApplyResources(this.mRepoItemStartStopPauseButtonEdit, "mRepoItemStartStopPauseButtonEdit");
            editorButtonImageOptions2.Image = global::ZenraRo.SignalGenerators.Properties.Resources.State_Start;
            editorButtonImageOptions3.Image = global::ZenraRo.SignalGenerators.Properties.Resources.State_Stop;
            editorButtonImageOptions4.Image = global::ZenraRo.SignalGenerators.Properties.Resources.State_Pause;
            this.mRepoItemStartStopPauseButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons"))), resources.GetString("mRepoItemStartStopPauseButtonEdit.Buttons1"), ((int)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons2"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons3"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons4"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons5"))), editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("mRepoItemStartStopPauseButtonEdit.Buttons6"), resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons9")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons10"))), resources.GetString("mRepoItemStartStopPauseButtonEdit.Buttons11"), ((int)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons12"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons13"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons14"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons15"))), editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, resources.GetString("mRepoItemStartStopPauseButtonEdit.Buttons16"), resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons17"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons18"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons19")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons20"))), resources.GetString("mRepoItemStartStopPauseButtonEdit.Buttons21"), ((int)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons22"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons23"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons24"))), ((bool)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons25"))), editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, resources.GetString("mRepoItemStartStopPauseButtonEdit.Buttons26"), resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons27"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons28"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("mRepoItemStartStopPauseButtonEdit.Buttons29"))))});
            this.mRepoItemStartStopPauseButtonEdit.Name = "mRepoItemStartStopPauseButtonEdit";
            this.mRepoItemStartStopPauseButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mRepoItemStartStopPauseButtonEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.mRepoItemStartStopPauseButtonEdit_ButtonPressed);
            // 
            // mGridViewSignalGenerators
            // 
            this.mGridViewSignalGenerators.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewSignalGenerators.Appearance.EvenRow.BackColor")));
            this.mGridViewSignalGenerators.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridViewSignalGenerators.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColSigGeneratorState,
            this.mColSigSymbolName,
            this.mColSigControl,
            this.mColSigActive,
            this.mColSigGeneratorType,
            this.mColSigSettings,
            this.mColSigDatabase,
            this.mColSigNetwork,
            this.mColSigNode,
            this.mColSigMessage,
            this.mColSigUniqueGeneratorID});
            this.mGridViewSignalGenerators.GridControl = this.mGridControlSignalGenerators;
            this.mGridViewSignalGenerators.Name = "mGridViewSignalGenerators";
            this.mGridViewSignalGenerators.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.mGridViewSignalGenerators.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewSignalGenerators.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewSignalGenerators.OptionsCustomization.AllowGroup = false;
            this.mGridViewSignalGenerators.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewSignalGenerators.OptionsSelection.MultiSelect = true;
            this.mGridViewSignalGenerators.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridViewSignalGenerators.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mGridViewSignalGenerators.OptionsView.ShowGroupPanel = false;
            this.mGridViewSignalGenerators.OptionsView.ShowIndicator = false;
            this.mGridViewSignalGenerators.PaintStyleName = "WindowsXP";
            this.mGridViewSignalGenerators.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mColSigSymbolName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridViewSignalGenerators.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewSignalGenerators_CustomDrawCell);
            this.mGridViewSignalGenerators.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewSignalGenerators_ShowingEditor);
            this.mGridViewSignalGenerators.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridViewSignalGenerators_KeyDown);
            // 
            // mColSigGeneratorState
            // 
            resources.ApplyResources(this.mColSigGeneratorState, "mColSigGeneratorState");
            this.mColSigGeneratorState.ColumnEdit = this.mRepoItemStateImageComboBox;
            this.mColSigGeneratorState.FieldName = "GeneratorState";
            this.mColSigGeneratorState.Name = "mColSigGeneratorState";
            this.mColSigGeneratorState.OptionsColumn.AllowEdit = false;
            this.mColSigGeneratorState.OptionsColumn.AllowFocus = false;
            this.mColSigGeneratorState.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigGeneratorState.OptionsColumn.AllowMove = false;
            this.mColSigGeneratorState.OptionsColumn.AllowSize = false;
            this.mColSigGeneratorState.OptionsColumn.FixedWidth = true;
            this.mColSigGeneratorState.OptionsColumn.ShowCaption = false;
            this.mColSigGeneratorState.OptionsFilter.AllowAutoFilter = false;
            this.mColSigGeneratorState.OptionsFilter.AllowFilter = false;
            // 
            // mColSigSymbolName
            // 
            resources.ApplyResources(this.mColSigSymbolName, "mColSigSymbolName");
            this.mColSigSymbolName.FieldName = "SymbolName";
            this.mColSigSymbolName.MinWidth = 150;
            this.mColSigSymbolName.Name = "mColSigSymbolName";
            this.mColSigSymbolName.OptionsColumn.AllowEdit = false;
            this.mColSigSymbolName.OptionsColumn.AllowFocus = false;
            this.mColSigSymbolName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigSymbolName.OptionsColumn.AllowMove = false;
            // 
            // mColSigControl
            // 
            resources.ApplyResources(this.mColSigControl, "mColSigControl");
            this.mColSigControl.ColumnEdit = this.mRepoItemStartStopPauseButtonEdit;
            this.mColSigControl.Name = "mColSigControl";
            this.mColSigControl.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigControl.OptionsColumn.AllowMove = false;
            this.mColSigControl.OptionsColumn.AllowSize = false;
            this.mColSigControl.OptionsColumn.FixedWidth = true;
            this.mColSigControl.OptionsColumn.ShowCaption = false;
            this.mColSigControl.OptionsFilter.AllowAutoFilter = false;
            this.mColSigControl.OptionsFilter.AllowFilter = false;
            this.mColSigControl.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // mColSigActive
            // 
            resources.ApplyResources(this.mColSigActive, "mColSigActive");
            this.mColSigActive.ColumnEdit = this.mRepoItemActiveCheckEdit;
            this.mColSigActive.FieldName = "Active";
            this.mColSigActive.Name = "mColSigActive";
            this.mColSigActive.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigActive.OptionsColumn.AllowMove = false;
            this.mColSigActive.OptionsColumn.AllowSize = false;
            this.mColSigActive.OptionsColumn.FixedWidth = true;
            this.mColSigActive.OptionsFilter.AllowAutoFilter = false;
            this.mColSigActive.OptionsFilter.AllowFilter = false;
            // 
            // mColSigGeneratorType
            // 
            resources.ApplyResources(this.mColSigGeneratorType, "mColSigGeneratorType");
            this.mColSigGeneratorType.ColumnEdit = this.mRepoItemGenTypeImageComboBox;
            this.mColSigGeneratorType.FieldName = "GeneratorType";
            this.mColSigGeneratorType.Name = "mColSigGeneratorType";
            this.mColSigGeneratorType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigGeneratorType.OptionsColumn.AllowMove = false;
            this.mColSigGeneratorType.OptionsFilter.AllowAutoFilter = false;
            this.mColSigGeneratorType.OptionsFilter.AllowFilter = false;
            // 
            // mColSigSettings
            // 
            resources.ApplyResources(this.mColSigSettings, "mColSigSettings");
            this.mColSigSettings.ColumnEdit = this.mRepoItemSettingsButtonEdit;
            this.mColSigSettings.Name = "mColSigSettings";
            this.mColSigSettings.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigSettings.OptionsColumn.AllowMove = false;
            this.mColSigSettings.OptionsColumn.AllowSize = false;
            this.mColSigSettings.OptionsColumn.FixedWidth = true;
            this.mColSigSettings.OptionsFilter.AllowAutoFilter = false;
            this.mColSigSettings.OptionsFilter.AllowFilter = false;
            this.mColSigSettings.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // mColSigDatabase
            // 
            resources.ApplyResources(this.mColSigDatabase, "mColSigDatabase");
            this.mColSigDatabase.FieldName = "Database";
            this.mColSigDatabase.Name = "mColSigDatabase";
            this.mColSigDatabase.OptionsColumn.AllowEdit = false;
            this.mColSigDatabase.OptionsColumn.AllowFocus = false;
            this.mColSigDatabase.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigDatabase.OptionsColumn.AllowMove = false;
            // 
            // mColSigNetwork
            // 
            resources.ApplyResources(this.mColSigNetwork, "mColSigNetwork");
            this.mColSigNetwork.FieldName = "Network";
            this.mColSigNetwork.Name = "mColSigNetwork";
            this.mColSigNetwork.OptionsColumn.AllowEdit = false;
            this.mColSigNetwork.OptionsColumn.AllowFocus = false;
            this.mColSigNetwork.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigNetwork.OptionsColumn.AllowMove = false;
            // 
            // mColSigNode
            // 
            resources.ApplyResources(this.mColSigNode, "mColSigNode");
            this.mColSigNode.FieldName = "Node";
            this.mColSigNode.Name = "mColSigNode";
            this.mColSigNode.OptionsColumn.AllowEdit = false;
            this.mColSigNode.OptionsColumn.AllowFocus = false;
            this.mColSigNode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigNode.OptionsColumn.AllowMove = false;
            // 
            // mColSigMessage
            // 
            resources.ApplyResources(this.mColSigMessage, "mColSigMessage");
            this.mColSigMessage.FieldName = "Message";
            this.mColSigMessage.Name = "mColSigMessage";
            this.mColSigMessage.OptionsColumn.AllowEdit = false;
            this.mColSigMessage.OptionsColumn.AllowFocus = false;
            this.mColSigMessage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigMessage.OptionsColumn.AllowMove = false;
            // 
            // mColSigUniqueGeneratorID
            // 
            resources.ApplyResources(this.mColSigUniqueGeneratorID, "mColSigUniqueGeneratorID");
            this.mColSigUniqueGeneratorID.FieldName = "UniqueGeneratorID";
            this.mColSigUniqueGeneratorID.Name = "mColSigUniqueGeneratorID";
            this.mColSigUniqueGeneratorID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSigUniqueGeneratorID.OptionsColumn.AllowMove = false;
            // 
            // mSymbolImageList
            // 
            this.mSymbolImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mSymbolImageList.ImageStream")));
            this.mSymbolImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mSymbolImageList.Images.SetKeyName(0, "SysVarImage.png");
            this.mSymbolImageList.Images.SetKeyName(1, "EnvVarImage.png");
            this.mSymbolImageList.Images.SetKeyName(2, "SignalImage.png");
            this.mSymbolImageList.Images.SetKeyName(3, "SignalImageFR.png");
            this.mSymbolImageList.Images.SetKeyName(4, "SignalImageLIN.png");
            // 
            // mbtHelpGenerators
            // 
            resources.ApplyResources(this.mbtHelpGenerators, "mbtHelpGenerators");
            this.mbtHelpGenerators.Name = "mbtHelpGenerators";
            this.mbtHelpGenerators.UseVisualStyleBackColor = true;
            this.mbtHelpGenerators.Click += new System.EventHandler(this.mBtHelpGenerators_Click);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabPageGenerators);
            this.mTabControl.Controls.Add(this.mTabPageReplay);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // mTabPageGenerators
            // 
            this.mTabPageGenerators.Controls.Add(this.mBtAddVariable);
            this.mTabPageGenerators.Controls.Add(this.mBtAddSignal);
            this.mTabPageGenerators.Controls.Add(this.mbtHelpGenerators);
            this.mTabPageGenerators.Controls.Add(this.mGridControlSignalGenerators);
            this.mTabPageGenerators.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.mTabPageGenerators, "mTabPageGenerators");
            this.mTabPageGenerators.Name = "mTabPageGenerators";
            this.mTabPageGenerators.UseVisualStyleBackColor = true;
            // 
            // mBtAddVariable
            // 
            resources.ApplyResources(this.mBtAddVariable, "mBtAddVariable");
            this.mBtAddVariable.Name = "mBtAddVariable";
            this.mBtAddVariable.UseVisualStyleBackColor = true;
            this.mBtAddVariable.Click += new System.EventHandler(this.mBtAddVariable_Click);
            // 
            // mBtAddSignal
            // 
            resources.ApplyResources(this.mBtAddSignal, "mBtAddSignal");
            this.mBtAddSignal.Name = "mBtAddSignal";
            this.mBtAddSignal.UseVisualStyleBackColor = true;
            this.mBtAddSignal.Click += new System.EventHandler(this.mBtAddSignal_Click);
            // 
            // mTabPageReplay
            // 
            this.mTabPageReplay.Controls.Add(this.mBtHelpReplay);
            this.mTabPageReplay.Controls.Add(this.mBtAddLogFile);
            this.mTabPageReplay.Controls.Add(this.mGridControlReplay);
            resources.ApplyResources(this.mTabPageReplay, "mTabPageReplay");
            this.mTabPageReplay.Name = "mTabPageReplay";
            this.mTabPageReplay.UseVisualStyleBackColor = true;
            // 
            // mBtHelpReplay
            // 
            resources.ApplyResources(this.mBtHelpReplay, "mBtHelpReplay");
            this.mBtHelpReplay.Name = "mBtHelpReplay";
            this.mBtHelpReplay.UseVisualStyleBackColor = true;
            this.mBtHelpReplay.Click += new System.EventHandler(this.mBtHelpReplay_Click);
            // 
            // mBtAddLogFile
            // 
            resources.ApplyResources(this.mBtAddLogFile, "mBtAddLogFile");
            this.mBtAddLogFile.Name = "mBtAddLogFile";
            this.mBtAddLogFile.UseVisualStyleBackColor = true;
            this.mBtAddLogFile.Click += new System.EventHandler(this.mBtAddLogFile_Click);
            // 
            // mGridControlReplay
            // 
            resources.ApplyResources(this.mGridControlReplay, "mGridControlReplay");
            this.mGridControlReplay.ContextMenuStrip = this.mRepContextMenuStrip;
            this.mGridControlReplay.DataSource = this.mReplayTableBindingSource;
            this.mGridControlReplay.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mGridControlReplay.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.mGridControlReplay.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGridControlReplay.EmbeddedNavigator.Anchor")));
            this.mGridControlReplay.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("mGridControlReplay.EmbeddedNavigator.BackgroundImageLayout")));
            this.mGridControlReplay.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGridControlReplay.EmbeddedNavigator.ImeMode")));
            this.mGridControlReplay.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("mGridControlReplay.EmbeddedNavigator.TextLocation")));
            this.mGridControlReplay.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mGridControlReplay.EmbeddedNavigator.ToolTipIconType")));
            this.mGridControlReplay.ExternalRepository = this.mGlobalEditorRepository;
            this.mGridControlReplay.MainView = this.mGridViewReplay;
            this.mGridControlReplay.Name = "mGridControlReplay";
            this.mGridControlReplay.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewReplay});
            this.mGridControlReplay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mGridControlReplay_MouseDoubleClick);
            // 
            // mRepContextMenuStrip
            // 
            this.mRepContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mRepAddFileToolStripMenuItem,
            this.mRepAddSymbolsToolStripMenuItem,
            this.mRepRemoveToolStripMenuItem,
            this.toolStripMenuItem3,
            this.mRepReplaceFileToolStripMenuItem,
            this.mRepVerifyToolStripMenuItem,
            this.toolStripMenuItem4,
            this.mRepActivateToolStripMenuItem,
            this.mRepDeactivateToolStripMenuItem});
            this.mRepContextMenuStrip.Name = "mRepContextMenuStrip";
            resources.ApplyResources(this.mRepContextMenuStrip, "mRepContextMenuStrip");
            this.mRepContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mRepContextMenuStrip_Opening);
            this.mRepContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mRepContextMenuStrip_ItemClicked);
            // 
            // mRepAddFileToolStripMenuItem
            // 
            this.mRepAddFileToolStripMenuItem.Name = "mRepAddFileToolStripMenuItem";
            resources.ApplyResources(this.mRepAddFileToolStripMenuItem, "mRepAddFileToolStripMenuItem");
            // 
            // mRepAddSymbolsToolStripMenuItem
            // 
            this.mRepAddSymbolsToolStripMenuItem.Name = "mRepAddSymbolsToolStripMenuItem";
            resources.ApplyResources(this.mRepAddSymbolsToolStripMenuItem, "mRepAddSymbolsToolStripMenuItem");
            // 
            // mRepRemoveToolStripMenuItem
            // 
            this.mRepRemoveToolStripMenuItem.Name = "mRepRemoveToolStripMenuItem";
            resources.ApplyResources(this.mRepRemoveToolStripMenuItem, "mRepRemoveToolStripMenuItem");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // mRepReplaceFileToolStripMenuItem
            // 
            this.mRepReplaceFileToolStripMenuItem.Name = "mRepReplaceFileToolStripMenuItem";
            resources.ApplyResources(this.mRepReplaceFileToolStripMenuItem, "mRepReplaceFileToolStripMenuItem");
            // 
            // mRepVerifyToolStripMenuItem
            // 
            this.mRepVerifyToolStripMenuItem.Name = "mRepVerifyToolStripMenuItem";
            resources.ApplyResources(this.mRepVerifyToolStripMenuItem, "mRepVerifyToolStripMenuItem");
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // mRepActivateToolStripMenuItem
            // 
            this.mRepActivateToolStripMenuItem.Name = "mRepActivateToolStripMenuItem";
            resources.ApplyResources(this.mRepActivateToolStripMenuItem, "mRepActivateToolStripMenuItem");
            // 
            // mRepDeactivateToolStripMenuItem
            // 
            this.mRepDeactivateToolStripMenuItem.Name = "mRepDeactivateToolStripMenuItem";
            resources.ApplyResources(this.mRepDeactivateToolStripMenuItem, "mRepDeactivateToolStripMenuItem");
            // 
            // mReplayTableBindingSource
            // 
            this.mReplayTableBindingSource.DataSource = typeof(ZenraRo.SignalGenerators.Model.SignalGeneratorData.GeneratorDataTable);
            this.mReplayTableBindingSource.Filter = "GeneratorType = 7";
            // 
            // mGridViewReplay
            // 
            this.mGridViewReplay.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColRepGeneratorState,
            this.mColRepSymbolName,
            this.mColRepActive,
            this.mColRepDatabase,
            this.mColRepNetwork,
            this.mColRepNode,
            this.mColRepMessage,
            this.mColRepLogfile,
            this.mColRepUniqueGeneratorID});
            this.mGridViewReplay.GridControl = this.mGridControlReplay;
            this.mGridViewReplay.GroupCount = 1;
            this.mGridViewReplay.Name = "mGridViewReplay";
            this.mGridViewReplay.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewReplay.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewReplay.OptionsSelection.MultiSelect = true;
            this.mGridViewReplay.OptionsView.ShowGroupPanel = false;
            this.mGridViewReplay.OptionsView.ShowIndicator = false;
            this.mGridViewReplay.PaintStyleName = "WindowsXP";
            this.mGridViewReplay.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mColRepLogfile, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mColRepSymbolName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridViewReplay.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewReplay_CustomDrawCell);
            this.mGridViewReplay.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewReplay_FocusedRowChanged);
            this.mGridViewReplay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridViewReplay_KeyDown);
            // 
            // mColRepGeneratorState
            // 
            resources.ApplyResources(this.mColRepGeneratorState, "mColRepGeneratorState");
            this.mColRepGeneratorState.ColumnEdit = this.mRepoItemStateImageComboBox;
            this.mColRepGeneratorState.FieldName = "GeneratorState";
            this.mColRepGeneratorState.Name = "mColRepGeneratorState";
            this.mColRepGeneratorState.OptionsColumn.AllowEdit = false;
            this.mColRepGeneratorState.OptionsColumn.AllowFocus = false;
            this.mColRepGeneratorState.OptionsColumn.AllowMove = false;
            this.mColRepGeneratorState.OptionsColumn.AllowSize = false;
            this.mColRepGeneratorState.OptionsColumn.FixedWidth = true;
            this.mColRepGeneratorState.OptionsColumn.ShowCaption = false;
            this.mColRepGeneratorState.OptionsFilter.AllowAutoFilter = false;
            this.mColRepGeneratorState.OptionsFilter.AllowFilter = false;
            // 
            // mColRepSymbolName
            // 
            resources.ApplyResources(this.mColRepSymbolName, "mColRepSymbolName");
            this.mColRepSymbolName.FieldName = "SymbolName";
            this.mColRepSymbolName.MinWidth = 120;
            this.mColRepSymbolName.Name = "mColRepSymbolName";
            this.mColRepSymbolName.OptionsColumn.AllowEdit = false;
            this.mColRepSymbolName.OptionsColumn.AllowFocus = false;
            this.mColRepSymbolName.OptionsColumn.AllowMove = false;
            // 
            // mColRepActive
            // 
            resources.ApplyResources(this.mColRepActive, "mColRepActive");
            this.mColRepActive.ColumnEdit = this.mRepoItemActiveCheckEdit;
            this.mColRepActive.FieldName = "Active";
            this.mColRepActive.Name = "mColRepActive";
            this.mColRepActive.OptionsColumn.AllowMove = false;
            this.mColRepActive.OptionsColumn.AllowSize = false;
            this.mColRepActive.OptionsColumn.FixedWidth = true;
            this.mColRepActive.OptionsFilter.AllowAutoFilter = false;
            this.mColRepActive.OptionsFilter.AllowFilter = false;
            // 
            // mColRepDatabase
            // 
            resources.ApplyResources(this.mColRepDatabase, "mColRepDatabase");
            this.mColRepDatabase.FieldName = "Database";
            this.mColRepDatabase.MinWidth = 10;
            this.mColRepDatabase.Name = "mColRepDatabase";
            this.mColRepDatabase.OptionsColumn.AllowEdit = false;
            this.mColRepDatabase.OptionsColumn.AllowFocus = false;
            this.mColRepDatabase.OptionsColumn.AllowMove = false;
            // 
            // mColRepNetwork
            // 
            resources.ApplyResources(this.mColRepNetwork, "mColRepNetwork");
            this.mColRepNetwork.FieldName = "Network";
            this.mColRepNetwork.MinWidth = 10;
            this.mColRepNetwork.Name = "mColRepNetwork";
            this.mColRepNetwork.OptionsColumn.AllowEdit = false;
            this.mColRepNetwork.OptionsColumn.AllowFocus = false;
            this.mColRepNetwork.OptionsColumn.AllowMove = false;
            // 
            // mColRepNode
            // 
            resources.ApplyResources(this.mColRepNode, "mColRepNode");
            this.mColRepNode.FieldName = "Node";
            this.mColRepNode.Name = "mColRepNode";
            this.mColRepNode.OptionsColumn.AllowEdit = false;
            this.mColRepNode.OptionsColumn.AllowFocus = false;
            this.mColRepNode.OptionsColumn.AllowMove = false;
            // 
            // mColRepMessage
            // 
            resources.ApplyResources(this.mColRepMessage, "mColRepMessage");
            this.mColRepMessage.FieldName = "Message";
            this.mColRepMessage.Name = "mColRepMessage";
            this.mColRepMessage.OptionsColumn.AllowEdit = false;
            this.mColRepMessage.OptionsColumn.AllowFocus = false;
            this.mColRepMessage.OptionsColumn.AllowMove = false;
            // 
            // mColRepLogfile
            // 
            resources.ApplyResources(this.mColRepLogfile, "mColRepLogfile");
            this.mColRepLogfile.FieldName = "Logfile";
            this.mColRepLogfile.Name = "mColRepLogfile";
            this.mColRepLogfile.OptionsColumn.AllowEdit = false;
            this.mColRepLogfile.OptionsColumn.AllowFocus = false;
            this.mColRepLogfile.OptionsColumn.AllowMove = false;
            // 
            // mColRepUniqueGeneratorID
            // 
            resources.ApplyResources(this.mColRepUniqueGeneratorID, "mColRepUniqueGeneratorID");
            this.mColRepUniqueGeneratorID.FieldName = "UniqueGeneratorID";
            this.mColRepUniqueGeneratorID.Name = "mColRepUniqueGeneratorID";
            this.mColRepUniqueGeneratorID.OptionsColumn.AllowEdit = false;
            this.mColRepUniqueGeneratorID.OptionsColumn.AllowFocus = false;
            this.mColRepUniqueGeneratorID.OptionsColumn.AllowMove = false;
            // 
            // GlobalView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTabControl);
            this.MinimumSize = new System.Drawing.Size(256, 200);
            this.Name = "GlobalView";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GlobalView_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlSignalGenerators)).EndInit();
            this.mSigContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSignalsGeneratorTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemSettingsButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemActiveCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemStateImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemGenTypeImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemStartStopPauseButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewSignalGenerators)).EndInit();
            this.mTabControl.ResumeLayout(false);
            this.mTabPageGenerators.ResumeLayout(false);
            this.mTabPageReplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlReplay)).EndInit();
            this.mRepContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mReplayTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewReplay)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
