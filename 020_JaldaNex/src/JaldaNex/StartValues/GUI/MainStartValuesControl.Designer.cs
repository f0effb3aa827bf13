namespace JaldaNex.StartValues.GUI
{
    partial class MainStartValuesControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainStartValuesControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mTreeListToolStrip = new System.Windows.Forms.ToolStrip();
            this.mActivateStartValueList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mImportStartValueList = new System.Windows.Forms.ToolStripButton();
            this.mAppendStartValueList = new System.Windows.Forms.ToolStripButton();
            this.mSaveStartValueList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mCreateNewGroup = new System.Windows.Forms.ToolStripButton();
            this.mDeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mSearchToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.FindPrevToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FindNextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mValidationToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mResetSVToDBValues = new System.Windows.Forms.ToolStripSplitButton();
            this.mResetAllSVToInitValues = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mResetSVSignalsToDBValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetSVSysVarToInitValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetSVEnvVarToInitValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mSetSVToCurrentValues = new System.Windows.Forms.ToolStripSplitButton();
            this.mSetAllSVToCurrentValues = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mSetSVSignalsToCurrentValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mSetSVSysVarToCurrentValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mSetSVEnvVarToCurrentValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetSymbVToDBValues = new System.Windows.Forms.ToolStripSplitButton();
            this.mResetAllValuesToDBValues = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mResetSignalValuesToDBValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetSysVarValuesToInitValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetEnvVarValuesToDBValues = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mGlobalOptionDlgLink = new System.Windows.Forms.ToolStripButton();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertSignalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertVariableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.insertGroupWithSymbolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertEmptyGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addEmptyGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mExpandCollapse = new System.Windows.Forms.ToolStripMenuItem();
            this.mExpandSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.mExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mCollapseSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.mCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.resetStartValuesToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.initialValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSignalVariableTo = new System.Windows.Forms.ToolStripMenuItem();
            this.setSignalVariableToIndividualStartValue = new System.Windows.Forms.ToolStripMenuItem();
            this.setSignalVariableToDBValues = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mTypeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.mTreeList = new DragDropTreeList();
            this.mColActive = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mColSymbolType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mColName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemPopupListEdit = new Vector.PopupList.Editors.RepositoryItemPopupListEdit();
            this.mColPhysValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mColUnit = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEditReadOnly = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mColRawValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mColSymbol = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mColComment = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListStartValuePresenterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemPopupListGroup = new Vector.PopupList.Editors.RepositoryItemPopupListEdit();
            this.repositoryItemCheckEditDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemDoubleArrayEdit = new Vector.Common.DevExpress.RepositoryItemDoubleArrayEdit();
            this.repositoryItemIntegerArrayEdit = new Vector.Common.DevExpress.RepositoryItemIntegerArrayEdit();
            this.mToolTipController = new Vector.Common.DevExpress.XtraToolTipController(this.components);
            this.mFileDropContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mToolStripMenuItemFileDropImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripMenuItemFileDropAppend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripMenuItemFileDropCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.mTreeListToolStrip.SuspendLayout();
            this.mContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTypeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupListEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditReadOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListStartValuePresenterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupListGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDoubleArrayEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemIntegerArrayEdit)).BeginInit();
            this.mFileDropContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTreeListToolStrip
            // 
            resources.ApplyResources(this.mTreeListToolStrip, "mTreeListToolStrip");
            this.mToolTipController.SetAllowHtmlText(this.mTreeListToolStrip, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mTreeListToolStrip.AllowHtmlText"))));
            this.mTreeListToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mTreeListToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mActivateStartValueList,
            this.toolStripSeparator1,
            this.mImportStartValueList,
            this.mAppendStartValueList,
            this.mSaveStartValueList,
            this.toolStripSeparator2,
            this.mCreateNewGroup,
            this.mDeleteToolStripButton,
            this.toolStripSeparator3,
            this.mSearchToolStripComboBox,
            this.FindPrevToolStripButton,
            this.FindNextToolStripButton,
            this.mValidationToolStripButton,
            this.toolStripSeparator7,
            this.mResetSVToDBValues,
            this.mSetSVToCurrentValues,
            this.mResetSymbVToDBValues,
            this.toolStripSeparator8,
            this.mGlobalOptionDlgLink});
            this.mTreeListToolStrip.Name = "mTreeListToolStrip";
            this.mToolTipController.SetTitle(this.mTreeListToolStrip, resources.GetString("mTreeListToolStrip.Title"));
            this.mToolTipController.SetToolTip(this.mTreeListToolStrip, resources.GetString("mTreeListToolStrip.ToolTip"));
            this.mToolTipController.SetToolTipIconType(this.mTreeListToolStrip, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mTreeListToolStrip.ToolTipIconType"))));
            // 
            // mActivateStartValueList
            // 
            resources.ApplyResources(this.mActivateStartValueList, "mActivateStartValueList");
            this.mActivateStartValueList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mActivateStartValueList.Image = global::JaldaNex.StartValues.Properties.Resources.StartValueDeActivated;
            this.mActivateStartValueList.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.mActivateStartValueList.Name = "mActivateStartValueList";
            this.mActivateStartValueList.Click += new System.EventHandler(this.mActivateStartValueList_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mImportStartValueList
            // 
            resources.ApplyResources(this.mImportStartValueList, "mImportStartValueList");
            this.mImportStartValueList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mImportStartValueList.DoubleClickEnabled = true;
            this.mImportStartValueList.Image = global::JaldaNex.StartValues.Properties.Resources.import;
            this.mImportStartValueList.Name = "mImportStartValueList";
            this.mImportStartValueList.Click += new System.EventHandler(this.mImportStartValueList_Click);
            // 
            // mAppendStartValueList
            // 
            resources.ApplyResources(this.mAppendStartValueList, "mAppendStartValueList");
            this.mAppendStartValueList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mAppendStartValueList.DoubleClickEnabled = true;
            this.mAppendStartValueList.Image = global::JaldaNex.StartValues.Properties.Resources.AddFile;
            this.mAppendStartValueList.Name = "mAppendStartValueList";
            this.mAppendStartValueList.Click += new System.EventHandler(this.mAppendStartValueList_Click);
            // 
            // mSaveStartValueList
            // 
            resources.ApplyResources(this.mSaveStartValueList, "mSaveStartValueList");
            this.mSaveStartValueList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSaveStartValueList.DoubleClickEnabled = true;
            this.mSaveStartValueList.Image = global::JaldaNex.StartValues.Properties.Resources.export;
            this.mSaveStartValueList.Name = "mSaveStartValueList";
            this.mSaveStartValueList.Click += new System.EventHandler(this.mSaveStartValueList_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // mCreateNewGroup
            // 
            resources.ApplyResources(this.mCreateNewGroup, "mCreateNewGroup");
            this.mCreateNewGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mCreateNewGroup.Image = global::JaldaNex.StartValues.Properties.Resources.NewGroup2;
            this.mCreateNewGroup.Name = "mCreateNewGroup";
            this.mCreateNewGroup.Click += new System.EventHandler(this.addEmptyGroupToolStripMenuItem_Click);
            // 
            // mDeleteToolStripButton
            // 
            resources.ApplyResources(this.mDeleteToolStripButton, "mDeleteToolStripButton");
            this.mDeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDeleteToolStripButton.Image = global::JaldaNex.StartValues.Properties.Resources.delete;
            this.mDeleteToolStripButton.Name = "mDeleteToolStripButton";
            this.mDeleteToolStripButton.Click += new System.EventHandler(this.mDeleteToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // mSearchToolStripComboBox
            // 
            resources.ApplyResources(this.mSearchToolStripComboBox, "mSearchToolStripComboBox");
            this.mSearchToolStripComboBox.CausesValidation = false;
            this.mSearchToolStripComboBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mSearchToolStripComboBox.Name = "mSearchToolStripComboBox";
            this.mSearchToolStripComboBox.Enter += new System.EventHandler(this.mSearchToolStripComboBox_Enter);
            this.mSearchToolStripComboBox.Leave += new System.EventHandler(this.mSearchToolStripComboBox_Leave);
            this.mSearchToolStripComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mSearchToolStripComboBox_KeyDown);
            this.mSearchToolStripComboBox.TextChanged += new System.EventHandler(this.mSearchToolStripComboBox_TextChanged);
            // 
            // FindPrevToolStripButton
            // 
            resources.ApplyResources(this.FindPrevToolStripButton, "FindPrevToolStripButton");
            this.FindPrevToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FindPrevToolStripButton.Image = global::JaldaNex.StartValues.Properties.Resources.FindFor;
            this.FindPrevToolStripButton.Name = "FindPrevToolStripButton";
            this.FindPrevToolStripButton.Click += new System.EventHandler(this.FindPrevToolStripButton_Click);
            // 
            // FindNextToolStripButton
            // 
            resources.ApplyResources(this.FindNextToolStripButton, "FindNextToolStripButton");
            this.FindNextToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FindNextToolStripButton.Image = global::JaldaNex.StartValues.Properties.Resources.FindNext;
            this.FindNextToolStripButton.Name = "FindNextToolStripButton";
            this.FindNextToolStripButton.Click += new System.EventHandler(this.FindNextToolStripButton_Click);
            // 
            // mValidationToolStripButton
            // 
            resources.ApplyResources(this.mValidationToolStripButton, "mValidationToolStripButton");
            this.mValidationToolStripButton.Checked = true;
            this.mValidationToolStripButton.CheckOnClick = true;
            this.mValidationToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mValidationToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mValidationToolStripButton.Image = global::JaldaNex.StartValues.Properties.Resources.Validation;
            this.mValidationToolStripButton.Name = "mValidationToolStripButton";
            this.mValidationToolStripButton.Click += new System.EventHandler(this.mValidationToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // mResetSVToDBValues
            // 
            resources.ApplyResources(this.mResetSVToDBValues, "mResetSVToDBValues");
            this.mResetSVToDBValues.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mResetSVToDBValues.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mResetAllSVToInitValues,
            this.toolStripSeparator4,
            this.mResetSVSignalsToDBValues,
            this.mResetSVSysVarToInitValues,
            this.mResetSVEnvVarToInitValues});
            this.mResetSVToDBValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetStartValueToDB;
            this.mResetSVToDBValues.Name = "mResetSVToDBValues";
            this.mResetSVToDBValues.ButtonClick += new System.EventHandler(this.mResetSVToDBValues_ButtonClick);
            // 
            // mResetAllSVToInitValues
            // 
            resources.ApplyResources(this.mResetAllSVToInitValues, "mResetAllSVToInitValues");
            this.mResetAllSVToInitValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetStartValueToDB;
            this.mResetAllSVToInitValues.Name = "mResetAllSVToInitValues";
            this.mResetAllSVToInitValues.Click += new System.EventHandler(this.mResetAllSVToInitValues_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // mResetSVSignalsToDBValues
            // 
            resources.ApplyResources(this.mResetSVSignalsToDBValues, "mResetSVSignalsToDBValues");
            this.mResetSVSignalsToDBValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetStartValueSignalToDB;
            this.mResetSVSignalsToDBValues.Name = "mResetSVSignalsToDBValues";
            this.mResetSVSignalsToDBValues.Click += new System.EventHandler(this.mResetSVSignalsToDBValues_Click);
            // 
            // mResetSVSysVarToInitValues
            // 
            resources.ApplyResources(this.mResetSVSysVarToInitValues, "mResetSVSysVarToInitValues");
            this.mResetSVSysVarToInitValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetStartValueSyVarToDB;
            this.mResetSVSysVarToInitValues.Name = "mResetSVSysVarToInitValues";
            this.mResetSVSysVarToInitValues.Click += new System.EventHandler(this.mResetSVSysVarToInitValues_Click);
            // 
            // mResetSVEnvVarToInitValues
            // 
            resources.ApplyResources(this.mResetSVEnvVarToInitValues, "mResetSVEnvVarToInitValues");
            this.mResetSVEnvVarToInitValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetStartValueEnVarToDB;
            this.mResetSVEnvVarToInitValues.Name = "mResetSVEnvVarToInitValues";
            this.mResetSVEnvVarToInitValues.Click += new System.EventHandler(this.mResetSVEnvVarToInitValues_Click);
            // 
            // mSetSVToCurrentValues
            // 
            resources.ApplyResources(this.mSetSVToCurrentValues, "mSetSVToCurrentValues");
            this.mSetSVToCurrentValues.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSetSVToCurrentValues.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSetAllSVToCurrentValues,
            this.toolStripSeparator5,
            this.mSetSVSignalsToCurrentValues,
            this.mSetSVSysVarToCurrentValues,
            this.mSetSVEnvVarToCurrentValues});
            this.mSetSVToCurrentValues.Image = global::JaldaNex.StartValues.Properties.Resources.SetStartValueToSymbolValue;
            this.mSetSVToCurrentValues.Name = "mSetSVToCurrentValues";
            this.mSetSVToCurrentValues.ButtonClick += new System.EventHandler(this.mSetSVToCurrentValues_ButtonClick);
            // 
            // mSetAllSVToCurrentValues
            // 
            resources.ApplyResources(this.mSetAllSVToCurrentValues, "mSetAllSVToCurrentValues");
            this.mSetAllSVToCurrentValues.Image = global::JaldaNex.StartValues.Properties.Resources.SetStartValueToSymbolValue;
            this.mSetAllSVToCurrentValues.Name = "mSetAllSVToCurrentValues";
            this.mSetAllSVToCurrentValues.Click += new System.EventHandler(this.mSetAllSVToCurrentValues_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // mSetSVSignalsToCurrentValues
            // 
            resources.ApplyResources(this.mSetSVSignalsToCurrentValues, "mSetSVSignalsToCurrentValues");
            this.mSetSVSignalsToCurrentValues.Image = global::JaldaNex.StartValues.Properties.Resources.SetStartValueSignalToSymbolValue;
            this.mSetSVSignalsToCurrentValues.Name = "mSetSVSignalsToCurrentValues";
            this.mSetSVSignalsToCurrentValues.Click += new System.EventHandler(this.mSetSVSignalsToCurrentValues_Click);
            // 
            // mSetSVSysVarToCurrentValues
            // 
            resources.ApplyResources(this.mSetSVSysVarToCurrentValues, "mSetSVSysVarToCurrentValues");
            this.mSetSVSysVarToCurrentValues.Image = global::JaldaNex.StartValues.Properties.Resources.SetStartValueSysVarToSymbolValue;
            this.mSetSVSysVarToCurrentValues.Name = "mSetSVSysVarToCurrentValues";
            this.mSetSVSysVarToCurrentValues.Click += new System.EventHandler(this.mSetSVSysVarToCurrentValues_Click);
            // 
            // mSetSVEnvVarToCurrentValues
            // 
            resources.ApplyResources(this.mSetSVEnvVarToCurrentValues, "mSetSVEnvVarToCurrentValues");
            this.mSetSVEnvVarToCurrentValues.Image = global::JaldaNex.StartValues.Properties.Resources.SetStartValueEnVarToSymbolValue;
            this.mSetSVEnvVarToCurrentValues.Name = "mSetSVEnvVarToCurrentValues";
            this.mSetSVEnvVarToCurrentValues.Click += new System.EventHandler(this.mSetSVEnvVarToCurrentValues_Click);
            // 
            // mResetSymbVToDBValues
            // 
            resources.ApplyResources(this.mResetSymbVToDBValues, "mResetSymbVToDBValues");
            this.mResetSymbVToDBValues.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mResetSymbVToDBValues.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mResetAllValuesToDBValues,
            this.toolStripSeparator6,
            this.mResetSignalValuesToDBValues,
            this.mResetSysVarValuesToInitValues,
            this.mResetEnvVarValuesToDBValues});
            this.mResetSymbVToDBValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetSymbolValueToDB;
            this.mResetSymbVToDBValues.Name = "mResetSymbVToDBValues";
            this.mResetSymbVToDBValues.ButtonClick += new System.EventHandler(this.mResetSymbVToDBValues_ButtonClick);
            // 
            // mResetAllValuesToDBValues
            // 
            resources.ApplyResources(this.mResetAllValuesToDBValues, "mResetAllValuesToDBValues");
            this.mResetAllValuesToDBValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetSymbolValueToDB;
            this.mResetAllValuesToDBValues.Name = "mResetAllValuesToDBValues";
            this.mResetAllValuesToDBValues.Click += new System.EventHandler(this.mResetAllValuesToDBValues_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // mResetSignalValuesToDBValues
            // 
            resources.ApplyResources(this.mResetSignalValuesToDBValues, "mResetSignalValuesToDBValues");
            this.mResetSignalValuesToDBValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetSymbolValueSignalToDB;
            this.mResetSignalValuesToDBValues.Name = "mResetSignalValuesToDBValues";
            this.mResetSignalValuesToDBValues.Click += new System.EventHandler(this.mResetSignalValuesToDBValues_Click);
            // 
            // mResetSysVarValuesToInitValues
            // 
            resources.ApplyResources(this.mResetSysVarValuesToInitValues, "mResetSysVarValuesToInitValues");
            this.mResetSysVarValuesToInitValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetSymbolValueSysVarToDB;
            this.mResetSysVarValuesToInitValues.Name = "mResetSysVarValuesToInitValues";
            this.mResetSysVarValuesToInitValues.Click += new System.EventHandler(this.mResetSysVarValuesToInitValues_Click);
            // 
            // mResetEnvVarValuesToDBValues
            // 
            resources.ApplyResources(this.mResetEnvVarValuesToDBValues, "mResetEnvVarValuesToDBValues");
            this.mResetEnvVarValuesToDBValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetSymbolValueEnVarToDB;
            this.mResetEnvVarValuesToDBValues.Name = "mResetEnvVarValuesToDBValues";
            this.mResetEnvVarValuesToDBValues.Click += new System.EventHandler(this.mResetEnvVarValuesToDBValues_Click);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // mGlobalOptionDlgLink
            // 
            resources.ApplyResources(this.mGlobalOptionDlgLink, "mGlobalOptionDlgLink");
            this.mGlobalOptionDlgLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mGlobalOptionDlgLink.Image = global::JaldaNex.StartValues.Properties.Resources.GlobalOptions;
            this.mGlobalOptionDlgLink.Name = "mGlobalOptionDlgLink";
            this.mGlobalOptionDlgLink.Click += new System.EventHandler(this.mGlobalOptionDlgLink_Click);
            // 
            // mContextMenuStrip
            // 
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mToolTipController.SetAllowHtmlText(this.mContextMenuStrip, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mContextMenuStrip.AllowHtmlText"))));
            this.mContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertSignalToolStripMenuItem,
            this.insertVariableToolStripMenuItem,
            this.toolStripSeparator9,
            this.insertGroupWithSymbolsToolStripMenuItem,
            this.insertEmptyGroupToolStripMenuItem,
            this.addEmptyGroupToolStripMenuItem,
            this.mExpandCollapse,
            this.toolStripSeparator10,
            this.resetStartValuesToToolStripMenuItem,
            this.setSignalVariableTo,
            this.toolStripSeparator11,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator12,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.undoToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.findToolStripMenuItem,
            this.findUpToolStripMenuItem});
            this.mContextMenuStrip.Name = "mContextMenuStrip";
            this.mToolTipController.SetTitle(this.mContextMenuStrip, resources.GetString("mContextMenuStrip.Title"));
            this.mToolTipController.SetToolTip(this.mContextMenuStrip, resources.GetString("mContextMenuStrip.ToolTip"));
            this.mToolTipController.SetToolTipIconType(this.mContextMenuStrip, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mContextMenuStrip.ToolTipIconType"))));
            // 
            // insertSignalToolStripMenuItem
            // 
            resources.ApplyResources(this.insertSignalToolStripMenuItem, "insertSignalToolStripMenuItem");
            this.insertSignalToolStripMenuItem.Name = "insertSignalToolStripMenuItem";
            this.insertSignalToolStripMenuItem.Click += new System.EventHandler(this.insertSignalToolStripMenuItem_Click);
            // 
            // insertVariableToolStripMenuItem
            // 
            resources.ApplyResources(this.insertVariableToolStripMenuItem, "insertVariableToolStripMenuItem");
            this.insertVariableToolStripMenuItem.Name = "insertVariableToolStripMenuItem";
            this.insertVariableToolStripMenuItem.Click += new System.EventHandler(this.insertVariableToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // insertGroupWithSymbolsToolStripMenuItem
            // 
            resources.ApplyResources(this.insertGroupWithSymbolsToolStripMenuItem, "insertGroupWithSymbolsToolStripMenuItem");
            this.insertGroupWithSymbolsToolStripMenuItem.Image = global::JaldaNex.StartValues.Properties.Resources.NewGroup2;
            this.insertGroupWithSymbolsToolStripMenuItem.Name = "insertGroupWithSymbolsToolStripMenuItem";
            this.insertGroupWithSymbolsToolStripMenuItem.Click += new System.EventHandler(this.insertGroupWithSymbolsToolStripMenuItem_Click);
            // 
            // insertEmptyGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.insertEmptyGroupToolStripMenuItem, "insertEmptyGroupToolStripMenuItem");
            this.insertEmptyGroupToolStripMenuItem.Image = global::JaldaNex.StartValues.Properties.Resources.NewGroup2;
            this.insertEmptyGroupToolStripMenuItem.Name = "insertEmptyGroupToolStripMenuItem";
            this.insertEmptyGroupToolStripMenuItem.Click += new System.EventHandler(this.insertEmptyGroupToolStripMenuItem_Click);
            // 
            // addEmptyGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.addEmptyGroupToolStripMenuItem, "addEmptyGroupToolStripMenuItem");
            this.addEmptyGroupToolStripMenuItem.Image = global::JaldaNex.StartValues.Properties.Resources.NewGroup2;
            this.addEmptyGroupToolStripMenuItem.Name = "addEmptyGroupToolStripMenuItem";
            this.addEmptyGroupToolStripMenuItem.Click += new System.EventHandler(this.addEmptyGroupToolStripMenuItem_Click);
            // 
            // mExpandCollapse
            // 
            resources.ApplyResources(this.mExpandCollapse, "mExpandCollapse");
            this.mExpandCollapse.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mExpandSelected,
            this.mExpandAll,
            this.mCollapseSelected,
            this.mCollapseAll});
            this.mExpandCollapse.Name = "mExpandCollapse";
            // 
            // mExpandSelected
            // 
            resources.ApplyResources(this.mExpandSelected, "mExpandSelected");
            this.mExpandSelected.Name = "mExpandSelected";
            this.mExpandSelected.Click += new System.EventHandler(this.mExpandSelected_Click);
            // 
            // mExpandAll
            // 
            resources.ApplyResources(this.mExpandAll, "mExpandAll");
            this.mExpandAll.Name = "mExpandAll";
            this.mExpandAll.Click += new System.EventHandler(this.mExpandAll_Click);
            // 
            // mCollapseSelected
            // 
            resources.ApplyResources(this.mCollapseSelected, "mCollapseSelected");
            this.mCollapseSelected.Name = "mCollapseSelected";
            this.mCollapseSelected.Click += new System.EventHandler(this.mCollapseSelected_Click);
            // 
            // mCollapseAll
            // 
            resources.ApplyResources(this.mCollapseAll, "mCollapseAll");
            this.mCollapseAll.Name = "mCollapseAll";
            this.mCollapseAll.Click += new System.EventHandler(this.mCollapseAll_Click);
            // 
            // toolStripSeparator10
            // 
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // resetStartValuesToToolStripMenuItem
            // 
            resources.ApplyResources(this.resetStartValuesToToolStripMenuItem, "resetStartValuesToToolStripMenuItem");
            this.resetStartValuesToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.initialValuesToolStripMenuItem,
            this.currentValuesToolStripMenuItem});
            this.resetStartValuesToToolStripMenuItem.Name = "resetStartValuesToToolStripMenuItem";
            // 
            // initialValuesToolStripMenuItem
            // 
            resources.ApplyResources(this.initialValuesToolStripMenuItem, "initialValuesToolStripMenuItem");
            this.initialValuesToolStripMenuItem.Image = global::JaldaNex.StartValues.Properties.Resources.ResetStartValueMarkedToDB;
            this.initialValuesToolStripMenuItem.Name = "initialValuesToolStripMenuItem";
            this.initialValuesToolStripMenuItem.Click += new System.EventHandler(this.initialValuesToolStripMenuItem_Click);
            // 
            // currentValuesToolStripMenuItem
            // 
            resources.ApplyResources(this.currentValuesToolStripMenuItem, "currentValuesToolStripMenuItem");
            this.currentValuesToolStripMenuItem.Image = global::JaldaNex.StartValues.Properties.Resources.SetStartValueMarkedToSymbolValue;
            this.currentValuesToolStripMenuItem.Name = "currentValuesToolStripMenuItem";
            this.currentValuesToolStripMenuItem.Click += new System.EventHandler(this.currentValuesToolStripMenuItem_Click);
            // 
            // setSignalVariableTo
            // 
            resources.ApplyResources(this.setSignalVariableTo, "setSignalVariableTo");
            this.setSignalVariableTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setSignalVariableToIndividualStartValue,
            this.setSignalVariableToDBValues});
            this.setSignalVariableTo.Name = "setSignalVariableTo";
            // 
            // setSignalVariableToIndividualStartValue
            // 
            resources.ApplyResources(this.setSignalVariableToIndividualStartValue, "setSignalVariableToIndividualStartValue");
            this.setSignalVariableToIndividualStartValue.Image = global::JaldaNex.StartValues.Properties.Resources.SetSymbolValueMarkedToStartValue;
            this.setSignalVariableToIndividualStartValue.Name = "setSignalVariableToIndividualStartValue";
            this.setSignalVariableToIndividualStartValue.Click += new System.EventHandler(this.setSignalVariableToIndividualStartValue_Click);
            // 
            // setSignalVariableToDBValues
            // 
            resources.ApplyResources(this.setSignalVariableToDBValues, "setSignalVariableToDBValues");
            this.setSignalVariableToDBValues.Image = global::JaldaNex.StartValues.Properties.Resources.ResetSymbolValueMarkedToDB;
            this.setSignalVariableToDBValues.Name = "setSignalVariableToDBValues";
            this.setSignalVariableToDBValues.Click += new System.EventHandler(this.setSignalVariableToDBValues_Click);
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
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
            // undoToolStripMenuItem
            // 
            resources.ApplyResources(this.undoToolStripMenuItem, "undoToolStripMenuItem");
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // findToolStripMenuItem
            // 
            resources.ApplyResources(this.findToolStripMenuItem, "findToolStripMenuItem");
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // findUpToolStripMenuItem
            // 
            resources.ApplyResources(this.findUpToolStripMenuItem, "findUpToolStripMenuItem");
            this.findUpToolStripMenuItem.Name = "findUpToolStripMenuItem";
            this.findUpToolStripMenuItem.Click += new System.EventHandler(this.findUpToolStripMenuItem_Click);
            // 
            // mTypeImageList
            // 
            this.mTypeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mTypeImageList.ImageStream")));
            // 
            // mTreeList
            // 
            resources.ApplyResources(this.mTreeList, "mTreeList");
            this.mTreeList.AllowDrop = true;
            this.mTreeList.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mTreeList.Appearance.OddRow.BackColor")));
            this.mTreeList.Appearance.OddRow.FontSizeDelta = ((int)(resources.GetObject("mTreeList.Appearance.OddRow.FontSizeDelta")));
            this.mTreeList.Appearance.OddRow.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mTreeList.Appearance.OddRow.FontStyleDelta")));
            this.mTreeList.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mTreeList.Appearance.OddRow.GradientMode")));
            this.mTreeList.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("mTreeList.Appearance.OddRow.Image")));
            this.mTreeList.Appearance.OddRow.Options.UseBackColor = true;
            this.mTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mColActive,
            this.mColSymbolType,
            this.mColName,
            this.mColPhysValue,
            this.mColUnit,
            this.mColRawValue,
            this.mColSymbol,
            this.mColComment});
            this.mTreeList.ContextMenuStrip = this.mContextMenuStrip;
            this.mTreeList.DataSource = this.treeListStartValuePresenterBindingSource;
            this.mTreeList.DragAtEnd = false;
            this.mTreeList.DragTargetNode = null;
            this.mTreeList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mTreeList.LookAndFeel.UseWindowsXPTheme = true;
            this.mTreeList.Name = "mTreeList";
            this.mTreeList.OptionsBehavior.AutoSelectAllInEditor = false;
            this.mTreeList.OptionsBehavior.CloseEditorOnLostFocus = false;
            this.mTreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
            this.mTreeList.OptionsBehavior.ImmediateEditor = false;
            this.mTreeList.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.mTreeList.OptionsNavigation.AutoMoveRowFocus = true;
            this.mTreeList.OptionsNavigation.UseTabKey = true;
            this.mTreeList.OptionsSelection.MultiSelect = true;
            this.mTreeList.OptionsView.EnableAppearanceOddRow = true;
            this.mTreeList.OptionsView.ShowIndicator = false;
            this.mTreeList.OptionsCustomization.AllowFilter = false;
            this.mTreeList.OptionsFind.AllowFindPanel = false;
            this.mTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit,
            this.repositoryItemCheckEditEnabled,
            this.repositoryItemImageComboBox,
            this.repositoryItemPopupListEdit,
            this.repositoryItemPopupListGroup,
            this.repositoryItemCheckEditDisabled,
            this.repositoryItemDoubleArrayEdit,
            this.repositoryItemIntegerArrayEdit,
            this.repositoryItemComboBox,
            this.repositoryItemTextEditReadOnly});
            this.mTreeList.ToolTipController = this.mToolTipController;
            this.mTreeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.mTreeList_GetStateImage);
            this.mTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.mTreeList_CustomNodeCellEdit);
            this.mTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.mTreeList_FocusedNodeChanged);
            this.mTreeList.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler(this.mTreeList_FocusedColumnChanged);
            this.mTreeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.mTreeList_CompareNodeValues);
            this.mTreeList.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mTreeList_InvalidValueException);
            this.mTreeList.SelectionChanged += new System.EventHandler(this.mTreeList_SelectionChanged);
            this.mTreeList.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.mTreeList_CalcNodeDragImageIndex);
            this.mTreeList.ShownEditor += new System.EventHandler(this.mTreeList_ShownEditor);
            this.mTreeList.HiddenEditor += new System.EventHandler(this.mTreeList_HiddenEditor);
            this.mTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.mTreeList_CustomDrawNodeCell);
            this.mTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.mTreeList_PopupMenuShowing);
            this.mTreeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.mTreeList_CellValueChanged);
            this.mTreeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mTreeList_ShowingEditor);
            this.mTreeList.DragObjectOver += new DevExpress.XtraTreeList.DragObjectOverEventHandler(this.mTreeList_DragObjectOver);
            this.mTreeList.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.mTreeList_EditorKeyDown);
            this.mTreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.mTreeList_DragDrop);
            this.mTreeList.DragEnter += new System.Windows.Forms.DragEventHandler(this.mTreeList_DragEnter);
            this.mTreeList.DragOver += new System.Windows.Forms.DragEventHandler(this.mTreeList_DragOver);
            this.mTreeList.DragLeave += new System.EventHandler(this.mTreeList_DragLeave);
            this.mTreeList.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.mTreeList_QueryContinueDrag);
            this.mTreeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mTreeList_KeyDown);
            this.mTreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mTreeList_MouseDown);
            this.mTreeList.MouseEnter += new System.EventHandler(this.mTreeList_MouseEnter);
            this.mTreeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mTreeList_MouseMove);
            this.mTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTreeList_MouseUp);
            // 
            // mColActive
            // 
            resources.ApplyResources(this.mColActive, "mColActive");
            this.mColActive.ColumnEdit = this.repositoryItemCheckEditEnabled;
            this.mColActive.FieldName = "Active";
            this.mColActive.Name = "mColActive";
            this.mColActive.OptionsColumn.AllowMove = false;
            this.mColActive.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.mColActive.OptionsColumn.AllowSize = false;
            this.mColActive.OptionsColumn.AllowSort = false;
            this.mColActive.OptionsColumn.FixedWidth = true;
            this.mColActive.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEditEnabled
            // 
            resources.ApplyResources(this.repositoryItemCheckEditEnabled, "repositoryItemCheckEditEnabled");
            this.repositoryItemCheckEditEnabled.Name = "repositoryItemCheckEditEnabled";
            this.repositoryItemCheckEditEnabled.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditEnabled_EditValueChanged);
            // 
            // mColSymbolType
            // 
            resources.ApplyResources(this.mColSymbolType, "mColSymbolType");
            this.mColSymbolType.ColumnEdit = this.repositoryItemImageComboBox;
            this.mColSymbolType.FieldName = "ImageIndex";
            this.mColSymbolType.Name = "mColSymbolType";
            this.mColSymbolType.OptionsColumn.AllowEdit = false;
            this.mColSymbolType.OptionsColumn.AllowFocus = false;
            this.mColSymbolType.OptionsColumn.AllowMove = false;
            this.mColSymbolType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.mColSymbolType.OptionsColumn.AllowSize = false;
            this.mColSymbolType.OptionsColumn.AllowSort = false;
            this.mColSymbolType.OptionsColumn.FixedWidth = true;
            this.mColSymbolType.OptionsColumn.ReadOnly = true;
            this.mColSymbolType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemImageComboBox
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox, "repositoryItemImageComboBox");
            this.repositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox.Buttons"))))});
            this.repositoryItemImageComboBox.Name = "repositoryItemImageComboBox";
            // 
            // mColName
            // 
            resources.ApplyResources(this.mColName, "mColName");
            this.mColName.ColumnEdit = this.repositoryItemPopupListEdit;
            this.mColName.FieldName = "Name";
            this.mColName.Name = "mColName";
            this.mColName.OptionsColumn.AllowMove = false;
            this.mColName.OptionsColumn.AllowSort = false;
            // 
            // repositoryItemPopupListEdit
            // 
            resources.ApplyResources(this.repositoryItemPopupListEdit, "repositoryItemPopupListEdit");
            this.repositoryItemPopupListEdit.AllowFreeInputText = true;
            this.repositoryItemPopupListEdit.CustomButtonImage = null;
            this.repositoryItemPopupListEdit.ItemSelectionButtonImage = null;
            this.repositoryItemPopupListEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemPopupListEdit.Mask.AutoComplete")));
            this.repositoryItemPopupListEdit.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemPopupListEdit.Mask.BeepOnError")));
            this.repositoryItemPopupListEdit.Mask.EditMask = resources.GetString("repositoryItemPopupListEdit.Mask.EditMask");
            this.repositoryItemPopupListEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemPopupListEdit.Mask.IgnoreMaskBlank")));
            this.repositoryItemPopupListEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemPopupListEdit.Mask.MaskType")));
            this.repositoryItemPopupListEdit.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemPopupListEdit.Mask.PlaceHolder")));
            this.repositoryItemPopupListEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemPopupListEdit.Mask.SaveLiteral")));
            this.repositoryItemPopupListEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemPopupListEdit.Mask.ShowPlaceHolders")));
            this.repositoryItemPopupListEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemPopupListEdit.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemPopupListEdit.Name = "repositoryItemPopupListEdit";
            this.repositoryItemPopupListEdit.ShowCustomButton = false;
            this.repositoryItemPopupListEdit.ShowDropDownArrow = true;
            this.repositoryItemPopupListEdit.ShowItemSelectionButton = true;
            this.repositoryItemPopupListEdit.CopyToClipboard += new Vector.PopupList.Editors.RepositoryItemPopupListEdit.ClipboardEventHandler(this.repositoryItemPopupListEdit_CopyToClipboard);
            this.repositoryItemPopupListEdit.PasteFromClipboard += new Vector.PopupList.Editors.RepositoryItemPopupListEdit.ClipboardEventHandler(this.repositoryItemPopupListEdit_PasteFromClipboard);
            // 
            // mColPhysValue
            // 
            resources.ApplyResources(this.mColPhysValue, "mColPhysValue");
            this.mColPhysValue.ColumnEdit = this.repositoryItemTextEdit;
            this.mColPhysValue.FieldName = "PhysValue";
            this.mColPhysValue.Name = "mColPhysValue";
            this.mColPhysValue.OptionsColumn.AllowSort = false;
            // 
            // repositoryItemTextEdit
            // 
            resources.ApplyResources(this.repositoryItemTextEdit, "repositoryItemTextEdit");
            this.repositoryItemTextEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit.Mask.AutoComplete")));
            this.repositoryItemTextEdit.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit.Mask.BeepOnError")));
            this.repositoryItemTextEdit.Mask.EditMask = resources.GetString("repositoryItemTextEdit.Mask.EditMask");
            this.repositoryItemTextEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit.Mask.MaskType")));
            this.repositoryItemTextEdit.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit.Mask.PlaceHolder")));
            this.repositoryItemTextEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit.Mask.SaveLiteral")));
            this.repositoryItemTextEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            // 
            // mColUnit
            // 
            resources.ApplyResources(this.mColUnit, "mColUnit");
            this.mColUnit.ColumnEdit = this.repositoryItemTextEditReadOnly;
            this.mColUnit.FieldName = "Unit";
            this.mColUnit.Name = "mColUnit";
            this.mColUnit.OptionsColumn.AllowSort = false;
            this.mColUnit.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemTextEditReadOnly
            // 
            resources.ApplyResources(this.repositoryItemTextEditReadOnly, "repositoryItemTextEditReadOnly");
            this.repositoryItemTextEditReadOnly.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditReadOnly.Mask.AutoComplete")));
            this.repositoryItemTextEditReadOnly.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditReadOnly.Mask.BeepOnError")));
            this.repositoryItemTextEditReadOnly.Mask.EditMask = resources.GetString("repositoryItemTextEditReadOnly.Mask.EditMask");
            this.repositoryItemTextEditReadOnly.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditReadOnly.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditReadOnly.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditReadOnly.Mask.MaskType")));
            this.repositoryItemTextEditReadOnly.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditReadOnly.Mask.PlaceHolder")));
            this.repositoryItemTextEditReadOnly.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditReadOnly.Mask.SaveLiteral")));
            this.repositoryItemTextEditReadOnly.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditReadOnly.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditReadOnly.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditReadOnly.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditReadOnly.Name = "repositoryItemTextEditReadOnly";
            this.repositoryItemTextEditReadOnly.ReadOnly = true;
            // 
            // mColRawValue
            // 
            resources.ApplyResources(this.mColRawValue, "mColRawValue");
            this.mColRawValue.ColumnEdit = this.repositoryItemTextEdit;
            this.mColRawValue.FieldName = "RawValue";
            this.mColRawValue.Name = "mColRawValue";
            this.mColRawValue.OptionsColumn.AllowSort = false;
            // 
            // mColSymbol
            // 
            resources.ApplyResources(this.mColSymbol, "mColSymbol");
            this.mColSymbol.ColumnEdit = this.repositoryItemComboBox;
            this.mColSymbol.FieldName = "ValueSymbolString";
            this.mColSymbol.Name = "mColSymbol";
            this.mColSymbol.OptionsColumn.AllowSort = false;
            // 
            // repositoryItemComboBox
            // 
            resources.ApplyResources(this.repositoryItemComboBox, "repositoryItemComboBox");
            this.repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox.Buttons"))))});
            this.repositoryItemComboBox.DropDownRows = 15;
            this.repositoryItemComboBox.ImmediatePopup = true;
            this.repositoryItemComboBox.Name = "repositoryItemComboBox";
            this.repositoryItemComboBox.Sorted = true;
            // 
            // mColComment
            // 
            resources.ApplyResources(this.mColComment, "mColComment");
            this.mColComment.FieldName = "Comment";
            this.mColComment.Name = "mColComment";
            this.mColComment.OptionsColumn.AllowSort = false;
            // 
            // repositoryItemPopupListGroup
            // 
            resources.ApplyResources(this.repositoryItemPopupListGroup, "repositoryItemPopupListGroup");
            this.repositoryItemPopupListGroup.AllowFreeInputText = true;
            this.repositoryItemPopupListGroup.CustomButtonImage = null;
            this.repositoryItemPopupListGroup.ItemSelectionButtonImage = null;
            this.repositoryItemPopupListGroup.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemPopupListGroup.Mask.AutoComplete")));
            this.repositoryItemPopupListGroup.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemPopupListGroup.Mask.BeepOnError")));
            this.repositoryItemPopupListGroup.Mask.EditMask = resources.GetString("repositoryItemPopupListGroup.Mask.EditMask");
            this.repositoryItemPopupListGroup.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemPopupListGroup.Mask.IgnoreMaskBlank")));
            this.repositoryItemPopupListGroup.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemPopupListGroup.Mask.MaskType")));
            this.repositoryItemPopupListGroup.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemPopupListGroup.Mask.PlaceHolder")));
            this.repositoryItemPopupListGroup.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemPopupListGroup.Mask.SaveLiteral")));
            this.repositoryItemPopupListGroup.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemPopupListGroup.Mask.ShowPlaceHolders")));
            this.repositoryItemPopupListGroup.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemPopupListGroup.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemPopupListGroup.Name = "repositoryItemPopupListGroup";
            this.repositoryItemPopupListGroup.ShowCustomButton = false;
            this.repositoryItemPopupListGroup.ShowDropDownArrow = false;
            this.repositoryItemPopupListGroup.ShowItemSelectionButton = false;
            // 
            // repositoryItemCheckEditDisabled
            // 
            resources.ApplyResources(this.repositoryItemCheckEditDisabled, "repositoryItemCheckEditDisabled");
            this.repositoryItemCheckEditDisabled.Name = "repositoryItemCheckEditDisabled";
            this.repositoryItemCheckEditDisabled.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditEnabled_EditValueChanged);
            // 
            // repositoryItemDoubleArrayEdit
            // 
            resources.ApplyResources(this.repositoryItemDoubleArrayEdit, "repositoryItemDoubleArrayEdit");
            resources.ApplyResources(serializableAppearanceObject3, "serializableAppearanceObject3");
            this.repositoryItemDoubleArrayEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons"))), resources.GetString("repositoryItemDoubleArrayEdit.Buttons1"), ((int)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons2"))), ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons3"))), ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons4"))), ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F2), serializableAppearanceObject3, resources.GetString("repositoryItemDoubleArrayEdit.Buttons8"), resources.GetObject("repositoryItemDoubleArrayEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons10"))), ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Buttons11"))))});
            this.repositoryItemDoubleArrayEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDoubleArrayEdit.Mask.AutoComplete")));
            this.repositoryItemDoubleArrayEdit.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Mask.BeepOnError")));
            this.repositoryItemDoubleArrayEdit.Mask.EditMask = resources.GetString("repositoryItemDoubleArrayEdit.Mask.EditMask");
            this.repositoryItemDoubleArrayEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Mask.IgnoreMaskBlank")));
            this.repositoryItemDoubleArrayEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDoubleArrayEdit.Mask.MaskType")));
            this.repositoryItemDoubleArrayEdit.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDoubleArrayEdit.Mask.PlaceHolder")));
            this.repositoryItemDoubleArrayEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Mask.SaveLiteral")));
            this.repositoryItemDoubleArrayEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Mask.ShowPlaceHolders")));
            this.repositoryItemDoubleArrayEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDoubleArrayEdit.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDoubleArrayEdit.Name = "repositoryItemDoubleArrayEdit";
            this.repositoryItemDoubleArrayEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemDoubleArrayEdit.EditValueChanged += new System.EventHandler(this.repositoryItemArrayEdit_EditValueChanged);
            // 
            // repositoryItemIntegerArrayEdit
            // 
            resources.ApplyResources(this.repositoryItemIntegerArrayEdit, "repositoryItemIntegerArrayEdit");
            resources.ApplyResources(serializableAppearanceObject4, "serializableAppearanceObject4");
            this.repositoryItemIntegerArrayEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons"))), resources.GetString("repositoryItemIntegerArrayEdit.Buttons1"), ((int)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons2"))), ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons3"))), ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons4"))), ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F2), serializableAppearanceObject4, resources.GetString("repositoryItemIntegerArrayEdit.Buttons8"), resources.GetObject("repositoryItemIntegerArrayEdit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons10"))), ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Buttons11"))))});
            this.repositoryItemIntegerArrayEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemIntegerArrayEdit.Mask.AutoComplete")));
            this.repositoryItemIntegerArrayEdit.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Mask.BeepOnError")));
            this.repositoryItemIntegerArrayEdit.Mask.EditMask = resources.GetString("repositoryItemIntegerArrayEdit.Mask.EditMask");
            this.repositoryItemIntegerArrayEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Mask.IgnoreMaskBlank")));
            this.repositoryItemIntegerArrayEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemIntegerArrayEdit.Mask.MaskType")));
            this.repositoryItemIntegerArrayEdit.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemIntegerArrayEdit.Mask.PlaceHolder")));
            this.repositoryItemIntegerArrayEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Mask.SaveLiteral")));
            this.repositoryItemIntegerArrayEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Mask.ShowPlaceHolders")));
            this.repositoryItemIntegerArrayEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemIntegerArrayEdit.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemIntegerArrayEdit.Name = "repositoryItemIntegerArrayEdit";
            this.repositoryItemIntegerArrayEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemIntegerArrayEdit.EditValueChanged += new System.EventHandler(this.repositoryItemArrayEdit_EditValueChanged);
            // 
            // mToolTipController
            // 
            this.mToolTipController.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.Appearance.BackColor")));
            this.mToolTipController.Appearance.FontSizeDelta = ((int)(resources.GetObject("mToolTipController.Appearance.FontSizeDelta")));
            this.mToolTipController.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mToolTipController.Appearance.FontStyleDelta")));
            this.mToolTipController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.Appearance.ForeColor")));
            this.mToolTipController.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mToolTipController.Appearance.GradientMode")));
            this.mToolTipController.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("mToolTipController.Appearance.Image")));
            this.mToolTipController.Appearance.Options.UseBackColor = true;
            this.mToolTipController.Appearance.Options.UseForeColor = true;
            this.mToolTipController.Appearance.Options.UseTextOptions = true;
            this.mToolTipController.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.mToolTipController.AppearanceTitle.BackColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.AppearanceTitle.BackColor")));
            this.mToolTipController.AppearanceTitle.FontSizeDelta = ((int)(resources.GetObject("mToolTipController.AppearanceTitle.FontSizeDelta")));
            this.mToolTipController.AppearanceTitle.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mToolTipController.AppearanceTitle.FontStyleDelta")));
            this.mToolTipController.AppearanceTitle.ForeColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.AppearanceTitle.ForeColor")));
            this.mToolTipController.AppearanceTitle.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mToolTipController.AppearanceTitle.GradientMode")));
            this.mToolTipController.AppearanceTitle.Image = ((System.Drawing.Image)(resources.GetObject("mToolTipController.AppearanceTitle.Image")));
            this.mToolTipController.AppearanceTitle.Options.UseBackColor = true;
            this.mToolTipController.AppearanceTitle.Options.UseForeColor = true;
            this.mToolTipController.AppearanceTitle.Options.UseTextOptions = true;
            this.mToolTipController.AppearanceTitle.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.mToolTipController.MaxWidth = 500;
            this.mToolTipController.ShowPrefix = true;
            this.mToolTipController.UseNativeLookAndFeel = true;
            this.mToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.mToolTipController_GetActiveObjectInfo);
            // 
            // mFileDropContextMenuStrip
            // 
            resources.ApplyResources(this.mFileDropContextMenuStrip, "mFileDropContextMenuStrip");
            this.mToolTipController.SetAllowHtmlText(this.mFileDropContextMenuStrip, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mFileDropContextMenuStrip.AllowHtmlText"))));
            this.mFileDropContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripMenuItemFileDropImport,
            this.mToolStripMenuItemFileDropAppend,
            this.toolStripSeparator13,
            this.mToolStripMenuItemFileDropCancel});
            this.mFileDropContextMenuStrip.Name = "mFileDropContextMenuStrip";
            this.mToolTipController.SetTitle(this.mFileDropContextMenuStrip, resources.GetString("mFileDropContextMenuStrip.Title"));
            this.mToolTipController.SetToolTip(this.mFileDropContextMenuStrip, resources.GetString("mFileDropContextMenuStrip.ToolTip"));
            this.mToolTipController.SetToolTipIconType(this.mFileDropContextMenuStrip, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mFileDropContextMenuStrip.ToolTipIconType"))));
            // 
            // mToolStripMenuItemFileDropImport
            // 
            resources.ApplyResources(this.mToolStripMenuItemFileDropImport, "mToolStripMenuItemFileDropImport");
            this.mToolStripMenuItemFileDropImport.Name = "mToolStripMenuItemFileDropImport";
            this.mToolStripMenuItemFileDropImport.Click += new System.EventHandler(this.mToolStripMenuItemFileDropImport_Click);
            // 
            // mToolStripMenuItemFileDropAppend
            // 
            resources.ApplyResources(this.mToolStripMenuItemFileDropAppend, "mToolStripMenuItemFileDropAppend");
            this.mToolStripMenuItemFileDropAppend.Name = "mToolStripMenuItemFileDropAppend";
            this.mToolStripMenuItemFileDropAppend.Click += new System.EventHandler(this.mToolStripMenuItemFileDropAppend_Click);
            // 
            // toolStripSeparator13
            // 
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // mToolStripMenuItemFileDropCancel
            // 
            resources.ApplyResources(this.mToolStripMenuItemFileDropCancel, "mToolStripMenuItemFileDropCancel");
            this.mToolStripMenuItemFileDropCancel.Name = "mToolStripMenuItemFileDropCancel";
            // 
            // MainStartValuesControl
            // 
            resources.ApplyResources(this, "$this");
            this.mToolTipController.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mTreeListToolStrip);
            this.Controls.Add(this.mTreeList);
            this.MinimumSize = new System.Drawing.Size(250, 80);
            this.Name = "MainStartValuesControl";
            this.mToolTipController.SetTitle(this, resources.GetString("$this.Title"));
            this.mToolTipController.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.mToolTipController.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            this.mTreeListToolStrip.ResumeLayout(false);
            this.mTreeListToolStrip.PerformLayout();
            this.mContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mTypeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupListEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditReadOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListStartValuePresenterBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupListGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDoubleArrayEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemIntegerArrayEdit)).EndInit();
            this.mFileDropContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
