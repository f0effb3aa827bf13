namespace ZenraRo.XCPConfigurator.Views.SignalView
{
    internal partial class VSignalGridControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.BindingSource vSignalPresenterListBindingSource;
        private DevExpress.Utils.ImageCollection mSignalImageList;
        private System.Windows.Forms.StatusStrip mStatusStrip;
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mSignalView;
        private DevExpress.XtraGrid.Columns.GridColumn mColEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mCheckEditEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn mColName;
        private DevExpress.XtraGrid.Columns.GridColumn mColAutoRead;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mCheckEditAutoRead;
        private DevExpress.XtraGrid.Columns.GridColumn mColMeasurementMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mComboBoxMeasurementMethod;
        private DevExpress.XtraGrid.Columns.GridColumn mColMeasurementCycle;
        private DevExpress.XtraGrid.Columns.GridColumn mColValue;
        private DevExpress.XtraGrid.Columns.GridColumn mColAddress;
        private DevExpress.XtraGrid.Columns.GridColumn mColComment;
        private DevExpress.XtraGrid.Columns.GridColumn mColSignalGroupName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mSysVarUploadBtn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mComboBoxSysVarValue;
        private System.Windows.Forms.ToolStripStatusLabel mStatisticsLabel;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VSignalGridControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.vSignalPresenterListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mSignalImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mStatisticsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mSignalView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mCheckEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mColName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColAutoRead = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mCheckEditAutoRead = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mColMeasurementMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mComboBoxMeasurementMethod = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mColMeasurementCycle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSignalGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mSysVarUploadBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mComboBoxSysVarValue = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.vSignalPresenterListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSignalImageList)).BeginInit();
            this.mStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSignalView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckEditAutoRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxMeasurementMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSysVarUploadBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxSysVarValue)).BeginInit();
            this.SuspendLayout();
            // 
            // vSignalPresenterListBindingSource
            // 
            this.vSignalPresenterListBindingSource.DataSource = typeof(VSignalPresenterList);
            // 
            // mSignalImageList
            // 
            this.mSignalImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mSignalImageList.ImageStream")));
            this.mSignalImageList.Images.SetKeyName(0, "SystemVariable.png");
            this.mSignalImageList.Images.SetKeyName(1, "SystemVariable_Array.png");
            this.mSignalImageList.Images.SetKeyName(2, "SystemVariable_Curve.png");
            this.mSignalImageList.Images.SetKeyName(3, "SystemVariable_Map.png");
            this.mSignalImageList.Images.SetKeyName(4, "SystemVariable_Skalar.png");
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mStatisticsLabel});
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Name = "mStatusStrip";
            this.mStatusStrip.SizingGrip = false;
            // 
            // mStatisticsLabel
            // 
            this.mStatisticsLabel.Name = "mStatisticsLabel";
            resources.ApplyResources(this.mStatisticsLabel, "mStatisticsLabel");
            // 
            // mGridControl
            // 
            this.mGridControl.DataSource = this.vSignalPresenterListBindingSource;
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.MainView = this.mSignalView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mComboBoxMeasurementMethod,
            this.mCheckEditAutoRead,
            this.mCheckEditEnabled,
            this.mSysVarUploadBtn,
            this.mComboBoxSysVarValue});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mSignalView});
            // 
            // mSignalView
            // 
            this.mSignalView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mSignalView.ColumnPanelRowHeight = 28;
            this.mSignalView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColEnabled,
            this.mColName,
            this.mColAutoRead,
            this.mColMeasurementMethod,
            this.mColMeasurementCycle,
            this.mColValue,
            this.mColAddress,
            this.mColComment,
            this.mColSignalGroupName});
            this.mSignalView.GridControl = this.mGridControl;
            this.mSignalView.Name = "mSignalView";
            this.mSignalView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mSignalView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mSignalView.OptionsCustomization.AllowFilter = false;
            this.mSignalView.OptionsCustomization.AllowGroup = false;
            this.mSignalView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mSignalView.OptionsFilter.AllowFilterEditor = false;
            this.mSignalView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mSignalView.OptionsLayout.Columns.StoreAppearance = true;
            this.mSignalView.OptionsLayout.StoreAllOptions = true;
            this.mSignalView.OptionsLayout.StoreAppearance = true;
            this.mSignalView.OptionsNavigation.UseTabKey = false;
            this.mSignalView.OptionsSelection.MultiSelect = true;
            this.mSignalView.OptionsView.ColumnAutoWidth = false;
            this.mSignalView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mSignalView.OptionsView.ShowGroupPanel = false;
            this.mSignalView.OptionsView.ShowIndicator = false;
            // 
            // mColEnabled
            // 
            resources.ApplyResources(this.mColEnabled, "mColEnabled");
            this.mColEnabled.ColumnEdit = this.mCheckEditEnabled;
            this.mColEnabled.FieldName = "Enabled";
            this.mColEnabled.Name = "mColEnabled";
            this.mColEnabled.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // mCheckEditEnabled
            // 
            resources.ApplyResources(this.mCheckEditEnabled, "mCheckEditEnabled");
            this.mCheckEditEnabled.Name = "mCheckEditEnabled";
            // 
            // mColName
            // 
            resources.ApplyResources(this.mColName, "mColName");
            this.mColName.FieldName = "Name";
            this.mColName.Name = "mColName";
            this.mColName.OptionsColumn.AllowEdit = false;
            this.mColName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColName.OptionsColumn.ReadOnly = true;
            this.mColName.OptionsFilter.AllowAutoFilter = false;
            this.mColName.OptionsFilter.AllowFilter = false;
            // 
            // mColAutoRead
            // 
            resources.ApplyResources(this.mColAutoRead, "mColAutoRead");
            this.mColAutoRead.ColumnEdit = this.mCheckEditAutoRead;
            this.mColAutoRead.FieldName = "AutoRead";
            this.mColAutoRead.Name = "mColAutoRead";
            this.mColAutoRead.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // mCheckEditAutoRead
            // 
            resources.ApplyResources(this.mCheckEditAutoRead, "mCheckEditAutoRead");
            this.mCheckEditAutoRead.Name = "mCheckEditAutoRead";
            // 
            // mColMeasurementMethod
            // 
            resources.ApplyResources(this.mColMeasurementMethod, "mColMeasurementMethod");
            this.mColMeasurementMethod.ColumnEdit = this.mComboBoxMeasurementMethod;
            this.mColMeasurementMethod.FieldName = "MeasurementMethod";
            this.mColMeasurementMethod.Name = "mColMeasurementMethod";
            this.mColMeasurementMethod.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // mComboBoxMeasurementMethod
            // 
            resources.ApplyResources(this.mComboBoxMeasurementMethod, "mComboBoxMeasurementMethod");
            this.mComboBoxMeasurementMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mComboBoxMeasurementMethod.Buttons"))))});
            this.mComboBoxMeasurementMethod.Name = "mComboBoxMeasurementMethod";
            this.mComboBoxMeasurementMethod.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // mColMeasurementCycle
            // 
            resources.ApplyResources(this.mColMeasurementCycle, "mColMeasurementCycle");
            this.mColMeasurementCycle.FieldName = "MeasurementCycle";
            this.mColMeasurementCycle.Name = "mColMeasurementCycle";
            this.mColMeasurementCycle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // mColValue
            // 
            resources.ApplyResources(this.mColValue, "mColValue");
            this.mColValue.FieldName = "SysVarValue";
            this.mColValue.Name = "mColValue";
            this.mColValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColValue.OptionsFilter.AllowAutoFilter = false;
            this.mColValue.OptionsFilter.AllowFilter = false;
            // 
            // mColAddress
            // 
            resources.ApplyResources(this.mColAddress, "mColAddress");
            this.mColAddress.FieldName = "Address";
            this.mColAddress.Name = "mColAddress";
            this.mColAddress.OptionsColumn.AllowEdit = false;
            this.mColAddress.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColAddress.OptionsColumn.ReadOnly = true;
            this.mColAddress.OptionsFilter.AllowAutoFilter = false;
            this.mColAddress.OptionsFilter.AllowFilter = false;
            // 
            // mColComment
            // 
            resources.ApplyResources(this.mColComment, "mColComment");
            this.mColComment.FieldName = "Comment";
            this.mColComment.Name = "mColComment";
            this.mColComment.OptionsColumn.AllowEdit = false;
            this.mColComment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColComment.OptionsColumn.ReadOnly = true;
            this.mColComment.OptionsFilter.AllowAutoFilter = false;
            this.mColComment.OptionsFilter.AllowFilter = false;
            // 
            // mColSignalGroupName
            // 
            resources.ApplyResources(this.mColSignalGroupName, "mColSignalGroupName");
            this.mColSignalGroupName.FieldName = "SignalGroupDisplayName";
            this.mColSignalGroupName.Name = "mColSignalGroupName";
            this.mColSignalGroupName.OptionsColumn.AllowEdit = false;
            this.mColSignalGroupName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mColSignalGroupName.OptionsColumn.ReadOnly = true;
            // 
            // mSysVarUploadBtn
            // 
            resources.ApplyResources(this.mSysVarUploadBtn, "mSysVarUploadBtn");
            this.mSysVarUploadBtn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mSysVarUploadBtn.Buttons"))), resources.GetString("mSysVarUploadBtn.Buttons1"), ((int)(resources.GetObject("mSysVarUploadBtn.Buttons2"))), ((bool)(resources.GetObject("mSysVarUploadBtn.Buttons3"))), ((bool)(resources.GetObject("mSysVarUploadBtn.Buttons4"))), ((bool)(resources.GetObject("mSysVarUploadBtn.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mSysVarUploadBtn.Buttons6"))), global::ZenraRo.XCPConfigurator.Properties.Resources.DownloadSmall, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("mSysVarUploadBtn.Buttons7"), resources.GetObject("mSysVarUploadBtn.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mSysVarUploadBtn.Buttons9"))), ((bool)(resources.GetObject("mSysVarUploadBtn.Buttons10"))))});
            this.mSysVarUploadBtn.LookAndFeel.SkinName = "VS2010";
            this.mSysVarUploadBtn.Name = "mSysVarUploadBtn";
            // 
            // mComboBoxSysVarValue
            // 
            resources.ApplyResources(this.mComboBoxSysVarValue, "mComboBoxSysVarValue");
            this.mComboBoxSysVarValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mComboBoxSysVarValue.Buttons"))), resources.GetString("mComboBoxSysVarValue.Buttons1"), ((int)(resources.GetObject("mComboBoxSysVarValue.Buttons2"))), ((bool)(resources.GetObject("mComboBoxSysVarValue.Buttons3"))), ((bool)(resources.GetObject("mComboBoxSysVarValue.Buttons4"))), ((bool)(resources.GetObject("mComboBoxSysVarValue.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mComboBoxSysVarValue.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("mComboBoxSysVarValue.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("mComboBoxSysVarValue.Buttons8"), resources.GetObject("mComboBoxSysVarValue.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mComboBoxSysVarValue.Buttons10"))), ((bool)(resources.GetObject("mComboBoxSysVarValue.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mComboBoxSysVarValue.Buttons12"))), resources.GetString("mComboBoxSysVarValue.Buttons13"), ((int)(resources.GetObject("mComboBoxSysVarValue.Buttons14"))), ((bool)(resources.GetObject("mComboBoxSysVarValue.Buttons15"))), ((bool)(resources.GetObject("mComboBoxSysVarValue.Buttons16"))), ((bool)(resources.GetObject("mComboBoxSysVarValue.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mComboBoxSysVarValue.Buttons18"))), global::ZenraRo.XCPConfigurator.Properties.Resources.DownloadSmall, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("mComboBoxSysVarValue.Buttons19"), resources.GetObject("mComboBoxSysVarValue.Buttons20"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mComboBoxSysVarValue.Buttons21"))), ((bool)(resources.GetObject("mComboBoxSysVarValue.Buttons22"))))});
            this.mComboBoxSysVarValue.LookAndFeel.SkinName = "VS2010";
            this.mComboBoxSysVarValue.Name = "mComboBoxSysVarValue";
            // 
            // VSignalGridControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGridControl);
            this.Controls.Add(this.mStatusStrip);
            this.Name = "VSignalGridControl";
            ((System.ComponentModel.ISupportInitialize)(this.vSignalPresenterListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSignalImageList)).EndInit();
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSignalView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCheckEditAutoRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxMeasurementMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSysVarUploadBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxSysVarValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
