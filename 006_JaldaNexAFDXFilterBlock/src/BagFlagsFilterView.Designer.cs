namespace JaldaNex.AFDX.FilterBlock
{
    partial class BagFlagsFilterView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BagFlagsFilterView));
            this.mHorzSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mVertSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mFrameStatusGroup = new System.Windows.Forms.GroupBox();
            this.mFrameStatusGridControl = new DevExpress.XtraGrid.GridControl();
            this.mFrameStatusGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mFrameStatusActiveColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mFrameStatusRepoItemCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mFrameStatusFlagColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mErrorTypeGroup = new System.Windows.Forms.GroupBox();
            this.mErrorTypeGridControl = new DevExpress.XtraGrid.GridControl();
            this.mErrorTypeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mErrorTypeActiveColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mErrorTypeRepoItemCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mErrorTypeFlagsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mBagGroup = new System.Windows.Forms.GroupBox();
            this.mMSecLabel2 = new System.Windows.Forms.Label();
            this.mMSecLabel1 = new System.Windows.Forms.Label();
            this.mBAGMaxValue = new System.Windows.Forms.TextBox();
            this.mBAGMinValue = new System.Windows.Forms.TextBox();
            this.mBAGMaxActive = new System.Windows.Forms.CheckBox();
            this.mBAGMinActive = new System.Windows.Forms.CheckBox();
            this.mMinBAGError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mMaxBAGError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mMinBAGToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mMaxBAGToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mHorzSplitContainer)).BeginInit();
            this.mHorzSplitContainer.Panel1.SuspendLayout();
            this.mHorzSplitContainer.Panel2.SuspendLayout();
            this.mHorzSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mVertSplitContainer)).BeginInit();
            this.mVertSplitContainer.Panel1.SuspendLayout();
            this.mVertSplitContainer.Panel2.SuspendLayout();
            this.mVertSplitContainer.SuspendLayout();
            this.mFrameStatusGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFrameStatusGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFrameStatusGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFrameStatusRepoItemCombo)).BeginInit();
            this.mErrorTypeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorTypeGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorTypeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorTypeRepoItemCombo)).BeginInit();
            this.mBagGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMinBAGError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMaxBAGError)).BeginInit();
            this.SuspendLayout();
            // 
            // mHorzSplitContainer
            // 
            resources.ApplyResources(this.mHorzSplitContainer, "mHorzSplitContainer");
            this.mHorzSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mHorzSplitContainer.Name = "mHorzSplitContainer";
            // 
            // mHorzSplitContainer.Panel1
            // 
            this.mHorzSplitContainer.Panel1.Controls.Add(this.mVertSplitContainer);
            // 
            // mHorzSplitContainer.Panel2
            // 
            this.mHorzSplitContainer.Panel2.Controls.Add(this.mBagGroup);
            // 
            // mVertSplitContainer
            // 
            resources.ApplyResources(this.mVertSplitContainer, "mVertSplitContainer");
            this.mVertSplitContainer.Name = "mVertSplitContainer";
            // 
            // mVertSplitContainer.Panel1
            // 
            this.mVertSplitContainer.Panel1.Controls.Add(this.mFrameStatusGroup);
            // 
            // mVertSplitContainer.Panel2
            // 
            this.mVertSplitContainer.Panel2.Controls.Add(this.mErrorTypeGroup);
            // 
            // mFrameStatusGroup
            // 
            this.mFrameStatusGroup.Controls.Add(this.mFrameStatusGridControl);
            resources.ApplyResources(this.mFrameStatusGroup, "mFrameStatusGroup");
            this.mFrameStatusGroup.Name = "mFrameStatusGroup";
            this.mFrameStatusGroup.TabStop = false;
            // 
            // mFrameStatusGridControl
            // 
            resources.ApplyResources(this.mFrameStatusGridControl, "mFrameStatusGridControl");
            this.mFrameStatusGridControl.LookAndFeel.SkinName = "Caramel";
            this.mFrameStatusGridControl.MainView = this.mFrameStatusGridView;
            this.mFrameStatusGridControl.Name = "mFrameStatusGridControl";
            this.mFrameStatusGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mFrameStatusRepoItemCombo});
            this.mFrameStatusGridControl.ShowOnlyPredefinedDetails = true;
            this.mFrameStatusGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mFrameStatusGridView});
            // 
            // mFrameStatusGridView
            // 
            this.mFrameStatusGridView.ActiveFilterEnabled = false;
            this.mFrameStatusGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mFrameStatusGridView.Appearance.EvenRow.BackColor")));
            this.mFrameStatusGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.mFrameStatusGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mFrameStatusGridView.Appearance.FocusedRow.BackColor")));
            this.mFrameStatusGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mFrameStatusGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mFrameStatusGridView.Appearance.HideSelectionRow.BackColor")));
            this.mFrameStatusGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mFrameStatusGridView.Appearance.HideSelectionRow.ForeColor")));
            this.mFrameStatusGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mFrameStatusGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mFrameStatusGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mFrameStatusGridView.Appearance.HorzLine.BackColor")));
            this.mFrameStatusGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.mFrameStatusGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mFrameStatusGridView.Appearance.VertLine.BackColor")));
            this.mFrameStatusGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.mFrameStatusGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mFrameStatusActiveColumn,
            this.mFrameStatusFlagColumn});
            this.mFrameStatusGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mFrameStatusGridView.GridControl = this.mFrameStatusGridControl;
            this.mFrameStatusGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.mFrameStatusGridView.Name = "mFrameStatusGridView";
            this.mFrameStatusGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusGridView.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.mFrameStatusGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mFrameStatusGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mFrameStatusGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mFrameStatusGridView.OptionsCustomization.AllowFilter = false;
            this.mFrameStatusGridView.OptionsCustomization.AllowGroup = false;
            this.mFrameStatusGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mFrameStatusGridView.OptionsLayout.Columns.AddNewColumns = false;
            this.mFrameStatusGridView.OptionsLayout.Columns.RemoveOldColumns = false;
            this.mFrameStatusGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mFrameStatusGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mFrameStatusGridView.OptionsLayout.StoreAllOptions = true;
            this.mFrameStatusGridView.OptionsLayout.StoreAppearance = true;
            this.mFrameStatusGridView.OptionsMenu.EnableColumnMenu = false;
            this.mFrameStatusGridView.OptionsMenu.EnableFooterMenu = false;
            this.mFrameStatusGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mFrameStatusGridView.OptionsNavigation.UseTabKey = false;
            this.mFrameStatusGridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
            this.mFrameStatusGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mFrameStatusGridView.OptionsView.ShowDetailButtons = false;
            this.mFrameStatusGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.mFrameStatusGridView.OptionsView.ShowGroupPanel = false;
            this.mFrameStatusGridView.OptionsView.ShowIndicator = false;
            this.mFrameStatusGridView.PaintStyleName = "WindowsXP";
            this.mFrameStatusGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
            this.mFrameStatusGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFrameStatusMouseDown);
            this.mFrameStatusGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFrameStatusMouseUp);
            // 
            // mFrameStatusActiveColumn
            // 
            this.mFrameStatusActiveColumn.AppearanceCell.Options.UseTextOptions = true;
            this.mFrameStatusActiveColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.mFrameStatusActiveColumn, "mFrameStatusActiveColumn");
            this.mFrameStatusActiveColumn.ColumnEdit = this.mFrameStatusRepoItemCombo;
            this.mFrameStatusActiveColumn.FieldName = "ActivationString";
            this.mFrameStatusActiveColumn.MaxWidth = 105;
            this.mFrameStatusActiveColumn.MinWidth = 105;
            this.mFrameStatusActiveColumn.Name = "mFrameStatusActiveColumn";
            this.mFrameStatusActiveColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusActiveColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusActiveColumn.OptionsColumn.AllowMove = false;
            this.mFrameStatusActiveColumn.OptionsFilter.AllowAutoFilter = false;
            this.mFrameStatusActiveColumn.OptionsFilter.AllowFilter = false;
            this.mFrameStatusActiveColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusActiveColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.mFrameStatusActiveColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // mFrameStatusRepoItemCombo
            // 
            this.mFrameStatusRepoItemCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusRepoItemCombo.AutoComplete = false;
            this.mFrameStatusRepoItemCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mFrameStatusRepoItemCombo.Buttons"))))});
            this.mFrameStatusRepoItemCombo.ImmediatePopup = true;
            this.mFrameStatusRepoItemCombo.Items.AddRange(new object[] {
            resources.GetString("mFrameStatusRepoItemCombo.Items"),
            resources.GetString("mFrameStatusRepoItemCombo.Items1"),
            resources.GetString("mFrameStatusRepoItemCombo.Items2")});
            this.mFrameStatusRepoItemCombo.Name = "mFrameStatusRepoItemCombo";
            this.mFrameStatusRepoItemCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mFrameStatusRepoItemCombo.SelectedValueChanged += new System.EventHandler(this.OnFrameStatusValueChanged);
            // 
            // mFrameStatusFlagColumn
            // 
            resources.ApplyResources(this.mFrameStatusFlagColumn, "mFrameStatusFlagColumn");
            this.mFrameStatusFlagColumn.FieldName = "Name";
            this.mFrameStatusFlagColumn.Name = "mFrameStatusFlagColumn";
            this.mFrameStatusFlagColumn.OptionsColumn.AllowEdit = false;
            this.mFrameStatusFlagColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusFlagColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.mFrameStatusFlagColumn.OptionsColumn.AllowMove = false;
            this.mFrameStatusFlagColumn.OptionsColumn.ReadOnly = true;
            // 
            // mErrorTypeGroup
            // 
            this.mErrorTypeGroup.Controls.Add(this.mErrorTypeGridControl);
            resources.ApplyResources(this.mErrorTypeGroup, "mErrorTypeGroup");
            this.mErrorTypeGroup.Name = "mErrorTypeGroup";
            this.mErrorTypeGroup.TabStop = false;
            // 
            // mErrorTypeGridControl
            // 
            resources.ApplyResources(this.mErrorTypeGridControl, "mErrorTypeGridControl");
            this.mErrorTypeGridControl.LookAndFeel.SkinName = "Caramel";
            this.mErrorTypeGridControl.MainView = this.mErrorTypeGridView;
            this.mErrorTypeGridControl.Name = "mErrorTypeGridControl";
            this.mErrorTypeGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mErrorTypeRepoItemCombo});
            this.mErrorTypeGridControl.ShowOnlyPredefinedDetails = true;
            this.mErrorTypeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mErrorTypeGridView});
            // 
            // mErrorTypeGridView
            // 
            this.mErrorTypeGridView.ActiveFilterEnabled = false;
            this.mErrorTypeGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mErrorTypeGridView.Appearance.EvenRow.BackColor")));
            this.mErrorTypeGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.mErrorTypeGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mErrorTypeGridView.Appearance.FocusedRow.BackColor")));
            this.mErrorTypeGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mErrorTypeGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mErrorTypeGridView.Appearance.HideSelectionRow.BackColor")));
            this.mErrorTypeGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mErrorTypeGridView.Appearance.HideSelectionRow.ForeColor")));
            this.mErrorTypeGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mErrorTypeGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mErrorTypeGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mErrorTypeGridView.Appearance.HorzLine.BackColor")));
            this.mErrorTypeGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.mErrorTypeGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mErrorTypeGridView.Appearance.VertLine.BackColor")));
            this.mErrorTypeGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.mErrorTypeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mErrorTypeActiveColumn,
            this.mErrorTypeFlagsColumn});
            this.mErrorTypeGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mErrorTypeGridView.GridControl = this.mErrorTypeGridControl;
            this.mErrorTypeGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.mErrorTypeGridView.Name = "mErrorTypeGridView";
            this.mErrorTypeGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeGridView.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.mErrorTypeGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mErrorTypeGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mErrorTypeGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mErrorTypeGridView.OptionsCustomization.AllowFilter = false;
            this.mErrorTypeGridView.OptionsCustomization.AllowGroup = false;
            this.mErrorTypeGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mErrorTypeGridView.OptionsLayout.Columns.AddNewColumns = false;
            this.mErrorTypeGridView.OptionsLayout.Columns.RemoveOldColumns = false;
            this.mErrorTypeGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mErrorTypeGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mErrorTypeGridView.OptionsLayout.StoreAllOptions = true;
            this.mErrorTypeGridView.OptionsLayout.StoreAppearance = true;
            this.mErrorTypeGridView.OptionsMenu.EnableColumnMenu = false;
            this.mErrorTypeGridView.OptionsMenu.EnableFooterMenu = false;
            this.mErrorTypeGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mErrorTypeGridView.OptionsNavigation.UseTabKey = false;
            this.mErrorTypeGridView.OptionsSelection.MultiSelect = true;
            this.mErrorTypeGridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
            this.mErrorTypeGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mErrorTypeGridView.OptionsView.ShowDetailButtons = false;
            this.mErrorTypeGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.mErrorTypeGridView.OptionsView.ShowGroupPanel = false;
            this.mErrorTypeGridView.OptionsView.ShowIndicator = false;
            this.mErrorTypeGridView.PaintStyleName = "WindowsXP";
            this.mErrorTypeGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
            this.mErrorTypeGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnErrorTypeMouseDown);
            this.mErrorTypeGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnErrorTypeMouseUp);
            // 
            // mErrorTypeActiveColumn
            // 
            this.mErrorTypeActiveColumn.AppearanceCell.Options.UseTextOptions = true;
            this.mErrorTypeActiveColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.mErrorTypeActiveColumn, "mErrorTypeActiveColumn");
            this.mErrorTypeActiveColumn.ColumnEdit = this.mErrorTypeRepoItemCombo;
            this.mErrorTypeActiveColumn.FieldName = "ActivationString";
            this.mErrorTypeActiveColumn.MaxWidth = 105;
            this.mErrorTypeActiveColumn.MinWidth = 105;
            this.mErrorTypeActiveColumn.Name = "mErrorTypeActiveColumn";
            this.mErrorTypeActiveColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeActiveColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeActiveColumn.OptionsColumn.AllowMove = false;
            this.mErrorTypeActiveColumn.OptionsFilter.AllowAutoFilter = false;
            this.mErrorTypeActiveColumn.OptionsFilter.AllowFilter = false;
            this.mErrorTypeActiveColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeActiveColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.mErrorTypeActiveColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // mErrorTypeRepoItemCombo
            // 
            this.mErrorTypeRepoItemCombo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeRepoItemCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mErrorTypeRepoItemCombo.Buttons"))))});
            this.mErrorTypeRepoItemCombo.ImmediatePopup = true;
            this.mErrorTypeRepoItemCombo.Items.AddRange(new object[] {
            resources.GetString("mErrorTypeRepoItemCombo.Items"),
            resources.GetString("mErrorTypeRepoItemCombo.Items1"),
            resources.GetString("mErrorTypeRepoItemCombo.Items2")});
            this.mErrorTypeRepoItemCombo.Name = "mErrorTypeRepoItemCombo";
            this.mErrorTypeRepoItemCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mErrorTypeRepoItemCombo.SelectedValueChanged += new System.EventHandler(this.OnErrorTypeValueChanged);
            // 
            // mErrorTypeFlagsColumn
            // 
            resources.ApplyResources(this.mErrorTypeFlagsColumn, "mErrorTypeFlagsColumn");
            this.mErrorTypeFlagsColumn.FieldName = "Name";
            this.mErrorTypeFlagsColumn.Name = "mErrorTypeFlagsColumn";
            this.mErrorTypeFlagsColumn.OptionsColumn.AllowEdit = false;
            this.mErrorTypeFlagsColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeFlagsColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.mErrorTypeFlagsColumn.OptionsColumn.AllowMove = false;
            this.mErrorTypeFlagsColumn.OptionsColumn.ReadOnly = true;
            // 
            // mBagGroup
            // 
            this.mBagGroup.Controls.Add(this.mMSecLabel2);
            this.mBagGroup.Controls.Add(this.mMSecLabel1);
            this.mBagGroup.Controls.Add(this.mBAGMaxValue);
            this.mBagGroup.Controls.Add(this.mBAGMinValue);
            this.mBagGroup.Controls.Add(this.mBAGMaxActive);
            this.mBagGroup.Controls.Add(this.mBAGMinActive);
            resources.ApplyResources(this.mBagGroup, "mBagGroup");
            this.mBagGroup.Name = "mBagGroup";
            this.mBagGroup.TabStop = false;
            // 
            // mMSecLabel2
            // 
            resources.ApplyResources(this.mMSecLabel2, "mMSecLabel2");
            this.mMSecLabel2.Name = "mMSecLabel2";
            // 
            // mMSecLabel1
            // 
            resources.ApplyResources(this.mMSecLabel1, "mMSecLabel1");
            this.mMSecLabel1.Name = "mMSecLabel1";
            // 
            // mBAGMaxValue
            // 
            resources.ApplyResources(this.mBAGMaxValue, "mBAGMaxValue");
            this.mBAGMaxValue.Name = "mBAGMaxValue";
            this.mBAGMaxValue.TextChanged += new System.EventHandler(this.OnBAGMaxValueChanged);
            // 
            // mBAGMinValue
            // 
            resources.ApplyResources(this.mBAGMinValue, "mBAGMinValue");
            this.mBAGMinValue.Name = "mBAGMinValue";
            this.mBAGMinValue.TextChanged += new System.EventHandler(this.OnBAGMinValueChanged);
            // 
            // mBAGMaxActive
            // 
            resources.ApplyResources(this.mBAGMaxActive, "mBAGMaxActive");
            this.mBAGMaxActive.Name = "mBAGMaxActive";
            this.mBAGMaxActive.UseVisualStyleBackColor = true;
            this.mBAGMaxActive.CheckedChanged += new System.EventHandler(this.OnBAGMaximumChecked);
            // 
            // mBAGMinActive
            // 
            resources.ApplyResources(this.mBAGMinActive, "mBAGMinActive");
            this.mBAGMinActive.Name = "mBAGMinActive";
            this.mBAGMinActive.UseVisualStyleBackColor = true;
            this.mBAGMinActive.CheckedChanged += new System.EventHandler(this.OnBAGMinimumChecked);
            // 
            // mMinBAGError
            // 
            this.mMinBAGError.ContainerControl = this;
            // 
            // mMaxBAGError
            // 
            this.mMaxBAGError.ContainerControl = this;
            // 
            // mMinBAGToolTip
            // 
            this.mMinBAGToolTip.AutomaticDelay = 150;
            this.mMinBAGToolTip.AutoPopDelay = 5000;
            this.mMinBAGToolTip.InitialDelay = 150;
            this.mMinBAGToolTip.ReshowDelay = 30;
            // 
            // mMaxBAGToolTip
            // 
            this.mMaxBAGToolTip.AutomaticDelay = 150;
            this.mMaxBAGToolTip.AutoPopDelay = 5000;
            this.mMaxBAGToolTip.InitialDelay = 150;
            this.mMaxBAGToolTip.ReshowDelay = 30;
            // 
            // BagFlagsFilterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mHorzSplitContainer);
            this.Name = "BagFlagsFilterView";
            this.mHorzSplitContainer.Panel1.ResumeLayout(false);
            this.mHorzSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mHorzSplitContainer)).EndInit();
            this.mHorzSplitContainer.ResumeLayout(false);
            this.mVertSplitContainer.Panel1.ResumeLayout(false);
            this.mVertSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mVertSplitContainer)).EndInit();
            this.mVertSplitContainer.ResumeLayout(false);
            this.mFrameStatusGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mFrameStatusGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFrameStatusGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFrameStatusRepoItemCombo)).EndInit();
            this.mErrorTypeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mErrorTypeGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorTypeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorTypeRepoItemCombo)).EndInit();
            this.mBagGroup.ResumeLayout(false);
            this.mBagGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMinBAGError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMaxBAGError)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox mFrameStatusGroup;
        private System.Windows.Forms.GroupBox mErrorTypeGroup;
        private System.Windows.Forms.GroupBox mBagGroup;
        private System.Windows.Forms.TextBox mBAGMaxValue;
        private System.Windows.Forms.TextBox mBAGMinValue;
        private System.Windows.Forms.CheckBox mBAGMaxActive;
        private System.Windows.Forms.CheckBox mBAGMinActive;
        private System.Windows.Forms.ErrorProvider mMinBAGError;
        private System.Windows.Forms.ErrorProvider mMaxBAGError;
        private System.Windows.Forms.ToolTip mMinBAGToolTip;
        private System.Windows.Forms.ToolTip mMaxBAGToolTip;
        private DevExpress.XtraGrid.GridControl mFrameStatusGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mFrameStatusGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mFrameStatusRepoItemCombo;
        private DevExpress.XtraGrid.Columns.GridColumn mFrameStatusActiveColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mFrameStatusFlagColumn;
        private DevExpress.XtraGrid.GridControl mErrorTypeGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mErrorTypeGridView;
        private DevExpress.XtraGrid.Columns.GridColumn mErrorTypeActiveColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mErrorTypeRepoItemCombo;
        private DevExpress.XtraGrid.Columns.GridColumn mErrorTypeFlagsColumn;
        private System.Windows.Forms.SplitContainer mHorzSplitContainer;
        private System.Windows.Forms.SplitContainer mVertSplitContainer;
        private System.Windows.Forms.Label mMSecLabel2;
        private System.Windows.Forms.Label mMSecLabel1;
    }
}
