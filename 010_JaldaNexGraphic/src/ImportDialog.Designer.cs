namespace JaldaNex.Graphic
{
    partial class ImportDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDialog));
            this.mOKButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mHelpButton = new System.Windows.Forms.Button();
            this.importedSignalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mReplaceBtn = new System.Windows.Forms.Button();
            this.mSelectAll = new System.Windows.Forms.CheckBox();
            this.mAddBtn = new System.Windows.Forms.Button();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mColImportedName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColMappingType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemComboBoxOperation = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mColMappedName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemComboBoxSignals = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.titledGroup4 = new Vector.Common.Forms.TitledGroup();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mCANoePathEdit = new Vector.Common.Forms.PathEdit();
            this.mInfoLabel2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mInfoLabel1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mExtractStopButton = new System.Windows.Forms.Button();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.importedSignalBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemComboBoxOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemComboBoxSignals)).BeginInit();
            this.titledGroup4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseVisualStyleBackColor = true;
            this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
            // 
            // mHelpButton
            // 
            resources.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.Name = "mHelpButton";
            this.mHelpButton.UseVisualStyleBackColor = true;
            this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
            // 
            // importedSignalBindingSource
            // 
            this.importedSignalBindingSource.DataSource = typeof(ImportedSignal);
            // 
            // mReplaceBtn
            // 
            resources.ApplyResources(this.mReplaceBtn, "mReplaceBtn");
            this.mReplaceBtn.Name = "mReplaceBtn";
            this.mReplaceBtn.UseVisualStyleBackColor = true;
            this.mReplaceBtn.Click += new System.EventHandler(this.mReplaceBtn_Click);
            // 
            // mSelectAll
            // 
            resources.ApplyResources(this.mSelectAll, "mSelectAll");
            this.mSelectAll.Checked = true;
            this.mSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mSelectAll.Name = "mSelectAll";
            this.mSelectAll.UseVisualStyleBackColor = true;
            this.mSelectAll.CheckedChanged += new System.EventHandler(this.mSelectAll_CheckedChanged);
            // 
            // mAddBtn
            // 
            resources.ApplyResources(this.mAddBtn, "mAddBtn");
            this.mAddBtn.Cursor = System.Windows.Forms.Cursors.Default;
            this.mAddBtn.Name = "mAddBtn";
            this.mAddBtn.UseVisualStyleBackColor = true;
            this.mAddBtn.Click += new System.EventHandler(this.mAddBtn_Click);
            // 
            // mGridControl
            // 
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.DataSource = this.importedSignalBindingSource;
            this.mGridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.mGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepositoryItemCheckEdit1,
            this.mRepositoryItemComboBoxOperation,
            this.mRepositoryItemComboBoxSignals});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            this.mGridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.mGridControl_ProcessGridKey);
            this.mGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridControl_EditorKeyDown);
            // 
            // mGridView
            // 
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColSelected,
            this.mColImportedName,
            this.mColMappingType,
            this.mColMappedName});
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsFind.AllowFindPanel = false;
            this.mGridView.OptionsNavigation.UseTabKey = false;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mColImportedName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.mGridView_DragObjectOver);
            this.mGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.mGridView_PopupMenuShowing);
            this.mGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridView_ShowingEditor);
            this.mGridView.ShownEditor += new System.EventHandler(this.mGridView_ShownEditor);
            this.mGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridView_FocusedRowChanged);
            this.mGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridView_FocusedColumnChanged);
            this.mGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridView_MouseDown);
            // 
            // mColSelected
            // 
            resources.ApplyResources(this.mColSelected, "mColSelected");
            this.mColSelected.ColumnEdit = this.mRepositoryItemCheckEdit1;
            this.mColSelected.FieldName = "Selected";
            this.mColSelected.MaxWidth = 120;
            this.mColSelected.Name = "mColSelected";
            this.mColSelected.OptionsColumn.AllowMove = false;
            // 
            // mRepositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.mRepositoryItemCheckEdit1, "mRepositoryItemCheckEdit1");
            this.mRepositoryItemCheckEdit1.Name = "mRepositoryItemCheckEdit1";
            this.mRepositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.mRepositoryItemCheckEdit1_CheckedChanged);
            // 
            // mColImportedName
            // 
            resources.ApplyResources(this.mColImportedName, "mColImportedName");
            this.mColImportedName.FieldName = "ImportedName";
            this.mColImportedName.Name = "mColImportedName";
            this.mColImportedName.OptionsColumn.AllowMove = false;
            this.mColImportedName.OptionsColumn.ReadOnly = true;
            // 
            // mColMappingType
            // 
            resources.ApplyResources(this.mColMappingType, "mColMappingType");
            this.mColMappingType.ColumnEdit = this.mRepositoryItemComboBoxOperation;
            this.mColMappingType.FieldName = "MappingType";
            this.mColMappingType.Name = "mColMappingType";
            // 
            // mRepositoryItemComboBoxOperation
            // 
            resources.ApplyResources(this.mRepositoryItemComboBoxOperation, "mRepositoryItemComboBoxOperation");
            this.mRepositoryItemComboBoxOperation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemComboBoxOperation.Buttons"))))});
            this.mRepositoryItemComboBoxOperation.Name = "mRepositoryItemComboBoxOperation";
            this.mRepositoryItemComboBoxOperation.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mRepositoryItemComboBoxOperation.SelectedValueChanged += new System.EventHandler(this.mRepositoryItemComboBoxOperation_SelectedValueChanged);
            // 
            // mColMappedName
            // 
            resources.ApplyResources(this.mColMappedName, "mColMappedName");
            this.mColMappedName.ColumnEdit = this.mRepositoryItemComboBoxSignals;
            this.mColMappedName.FieldName = "Mapping";
            this.mColMappedName.Name = "mColMappedName";
            // 
            // mRepositoryItemComboBoxSignals
            // 
            resources.ApplyResources(this.mRepositoryItemComboBoxSignals, "mRepositoryItemComboBoxSignals");
            this.mRepositoryItemComboBoxSignals.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemComboBoxSignals.Buttons"))))});
            this.mRepositoryItemComboBoxSignals.Name = "mRepositoryItemComboBoxSignals";
            this.mRepositoryItemComboBoxSignals.Sorted = true;
            this.mRepositoryItemComboBoxSignals.SelectedValueChanged += new System.EventHandler(this.mRepositoryItemComboBoxSignals_SelectedValueChanged);
            this.mRepositoryItemComboBoxSignals.Validating += new System.ComponentModel.CancelEventHandler(this.mRepositoryItemComboBoxSignals_Validating);
            // 
            // titledGroup4
            // 
            this.titledGroup4.AllowDrop = true;
            this.titledGroup4.AutoSizeGroup = true;
            this.titledGroup4.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup4.Controls.Add(this.mAddBtn);
            this.titledGroup4.Controls.Add(this.mGridControl);
            this.titledGroup4.Controls.Add(this.mReplaceBtn);
            this.titledGroup4.Controls.Add(this.mSelectAll);
            resources.ApplyResources(this.titledGroup4, "titledGroup4");
            this.titledGroup4.Image = null;
            this.titledGroup4.Name = "titledGroup4";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.titledGroup4);
            this.panel2.Name = "panel2";
            // 
            // mCANoePathEdit
            // 
            resources.ApplyResources(this.mCANoePathEdit, "mCANoePathEdit");
            this.mCANoePathEdit.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.mCANoePathEdit.Name = "mCANoePathEdit";
            this.mCANoePathEdit.Path = "";
            this.mCANoePathEdit.ReadOnly = true;
            this.mCANoePathEdit.PathChanged += new System.EventHandler(this.mCANoePathEdit_PathChanged);
            // 
            // mInfoLabel2
            // 
            resources.ApplyResources(this.mInfoLabel2, "mInfoLabel2");
            this.mInfoLabel2.Name = "mInfoLabel2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mInfoLabel1
            // 
            resources.ApplyResources(this.mInfoLabel1, "mInfoLabel1");
            this.mInfoLabel1.Name = "mInfoLabel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mExtractStopButton
            // 
            resources.ApplyResources(this.mExtractStopButton, "mExtractStopButton");
            this.mExtractStopButton.Name = "mExtractStopButton";
            this.mExtractStopButton.UseVisualStyleBackColor = true;
            this.mExtractStopButton.Click += new System.EventHandler(this.mExtractStopButton_Click);
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.Name = "mProgressBar";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.mInfoLabel2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.mCANoePathEdit);
            this.panel1.Controls.Add(this.mInfoLabel1);
            this.panel1.Controls.Add(this.mProgressBar);
            this.panel1.Controls.Add(this.mExtractStopButton);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Name = "panel1";
            // 
            // ImportDialog
            // 
            this.AcceptButton = this.mOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOKButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportDialog_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.importedSignalBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemComboBoxOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemComboBoxSignals)).EndInit();
            this.titledGroup4.ResumeLayout(false);
            this.titledGroup4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button mOKButton;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Button mHelpButton;
        private System.Windows.Forms.BindingSource importedSignalBindingSource;
        private System.Windows.Forms.Button mReplaceBtn;
        private System.Windows.Forms.CheckBox mSelectAll;
        private System.Windows.Forms.Button mAddBtn;
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraGrid.Columns.GridColumn mColSelected;
        private DevExpress.XtraGrid.Columns.GridColumn mColImportedName;
        private DevExpress.XtraGrid.Columns.GridColumn mColMappingType;
        private DevExpress.XtraGrid.Columns.GridColumn mColMappedName;
        private Vector.Common.Forms.TitledGroup titledGroup4;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemComboBoxOperation;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemComboBoxSignals;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label mInfoLabel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label mInfoLabel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button mExtractStopButton;
        private System.Windows.Forms.ProgressBar mProgressBar;
        private System.Windows.Forms.Label label1;
        private Vector.Common.Forms.PathEdit mCANoePathEdit;
    }
}
