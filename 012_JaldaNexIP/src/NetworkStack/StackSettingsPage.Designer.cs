namespace JaldaNex.IP.NetworkStack
{
  partial class StackSettingsPage
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StackSettingsPage));
      this.mEthernetGroup1 = new Vector.Common.Forms.TitledGroup();
      this.mMacAddressTextBox = new System.Windows.Forms.MaskedTextBox();
      this.mUseManualMacAddressButton = new System.Windows.Forms.RadioButton();
      this.mUseAdapterMacAddressButton = new System.Windows.Forms.RadioButton();
      this.mIPv4Group = new Vector.Common.Forms.TitledGroup();
      this.mIPv4AddrConfigSelectBox = new System.Windows.Forms.ComboBox();
      this.mIPv4EnabledBtn = new System.Windows.Forms.CheckBox();
      this.mRemoveIPv4Button = new System.Windows.Forms.Button();
      this.mAddIpv4Button = new System.Windows.Forms.Button();
      this.mIPv4GridControl = new DevExpress.XtraGrid.GridControl();
      this.mIPv4GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.mIPv4AddressColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mIPv4AddressMaskColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mIPv4AddressTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.mIPv4StandardGatewayTextBox = new System.Windows.Forms.TextBox();
      this.mIPv4StandardGatewayLabel = new System.Windows.Forms.Label();
      this.mIPv6Group = new Vector.Common.Forms.TitledGroup();
      this.mIpv6EnabledBtn = new System.Windows.Forms.CheckBox();
      this.mRemoveIPv6Button = new System.Windows.Forms.Button();
      this.mAddIPv6Button = new System.Windows.Forms.Button();
      this.mIPv6GridControl = new DevExpress.XtraGrid.GridControl();
      this.mIPv6GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.mIPv6AddressColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mIPv6PrefixColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mIPv6StandardGatewayTextBox = new System.Windows.Forms.TextBox();
      this.mIPv6StandardGatewayLabel = new System.Windows.Forms.Label();
      this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.mWindowsStackGroup = new Vector.Common.Forms.TitledGroup();
      this.mWindowsStackInfoLabel = new System.Windows.Forms.Label();
      this.mCANwinStackGroup = new Vector.Common.Forms.TitledGroup();
      this.mCANwinStackLabel = new System.Windows.Forms.Label();
      this.mEthernetGroup2 = new Vector.Common.Forms.TitledGroup();
      this.mManualMacAddressLabel = new System.Windows.Forms.Label();
      this.mManualMacAddressTextBox = new System.Windows.Forms.MaskedTextBox();
      this.mAdvancedGroup = new Vector.Common.Forms.TitledGroup();
      this.mMtuLabel = new System.Windows.Forms.Label();
      this.mMtuText = new System.Windows.Forms.TextBox();
      this.mInfoProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.mIPv6AddrConfigSelectBox = new System.Windows.Forms.ComboBox();
      this.mEthernetGroup1.SuspendLayout();
      this.mIPv4Group.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv4GridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv4GridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv4AddressTextEdit)).BeginInit();
      this.mIPv6Group.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv6GridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv6GridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
      this.mWindowsStackGroup.SuspendLayout();
      this.mCANwinStackGroup.SuspendLayout();
      this.mEthernetGroup2.SuspendLayout();
      this.mAdvancedGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mInfoProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // mEthernetGroup1
      // 
      this.mEthernetGroup1.AllowDrop = true;
      this.mEthernetGroup1.AutoSizeGroup = true;
      this.mEthernetGroup1.BackColor = System.Drawing.SystemColors.Window;
      this.mEthernetGroup1.Controls.Add(this.mMacAddressTextBox);
      this.mEthernetGroup1.Controls.Add(this.mUseManualMacAddressButton);
      this.mEthernetGroup1.Controls.Add(this.mUseAdapterMacAddressButton);
      resources.ApplyResources(this.mEthernetGroup1, "mEthernetGroup1");
      this.mEthernetGroup1.Image = null;
      this.mEthernetGroup1.Name = "mEthernetGroup1";
      // 
      // mMacAddressTextBox
      // 
      resources.ApplyResources(this.mMacAddressTextBox, "mMacAddressTextBox");
      this.mMacAddressTextBox.Name = "mMacAddressTextBox";
      this.mMacAddressTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ControlValidating);
      // 
      // mUseManualMacAddressButton
      // 
      resources.ApplyResources(this.mUseManualMacAddressButton, "mUseManualMacAddressButton");
      this.mUseManualMacAddressButton.Name = "mUseManualMacAddressButton";
      this.mUseManualMacAddressButton.TabStop = true;
      this.mUseManualMacAddressButton.UseVisualStyleBackColor = true;
      this.mUseManualMacAddressButton.CheckedChanged += new System.EventHandler(this.mUseManualMacAddressButton_CheckedChanged);
      // 
      // mUseAdapterMacAddressButton
      // 
      resources.ApplyResources(this.mUseAdapterMacAddressButton, "mUseAdapterMacAddressButton");
      this.mUseAdapterMacAddressButton.Name = "mUseAdapterMacAddressButton";
      this.mUseAdapterMacAddressButton.TabStop = true;
      this.mUseAdapterMacAddressButton.UseVisualStyleBackColor = true;
      // 
      // mIPv4Group
      // 
      this.mIPv4Group.AllowDrop = true;
      this.mIPv4Group.AutoSizeGroup = true;
      this.mIPv4Group.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.mIPv4Group.BackColor = System.Drawing.SystemColors.Window;
      this.mIPv4Group.Controls.Add(this.mIPv4AddrConfigSelectBox);
      this.mIPv4Group.Controls.Add(this.mIPv4EnabledBtn);
      this.mIPv4Group.Controls.Add(this.mRemoveIPv4Button);
      this.mIPv4Group.Controls.Add(this.mAddIpv4Button);
      this.mIPv4Group.Controls.Add(this.mIPv4GridControl);
      this.mIPv4Group.Controls.Add(this.mIPv4StandardGatewayTextBox);
      this.mIPv4Group.Controls.Add(this.mIPv4StandardGatewayLabel);
      resources.ApplyResources(this.mIPv4Group, "mIPv4Group");
      this.mIPv4Group.Image = null;
      this.mIPv4Group.Name = "mIPv4Group";
      // 
      // mIPv4AddrConfigSelectBox
      // 
      resources.ApplyResources(this.mIPv4AddrConfigSelectBox, "mIPv4AddrConfigSelectBox");
      this.mIPv4AddrConfigSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mIPv4AddrConfigSelectBox.FormattingEnabled = true;
      this.mIPv4AddrConfigSelectBox.Name = "mIPv4AddrConfigSelectBox";
      this.mIPv4AddrConfigSelectBox.SelectedIndexChanged += new System.EventHandler(this.mIPv4AddrConfigSelectBox_SelectedIndexChanged);
      // 
      // mIPv4EnabledBtn
      // 
      resources.ApplyResources(this.mIPv4EnabledBtn, "mIPv4EnabledBtn");
      this.mIPv4EnabledBtn.Name = "mIPv4EnabledBtn";
      this.mIPv4EnabledBtn.UseVisualStyleBackColor = true;
      this.mIPv4EnabledBtn.CheckedChanged += new System.EventHandler(this.mIPv4EnabledBtn_CheckedChanged);
      // 
      // mRemoveIPv4Button
      // 
      resources.ApplyResources(this.mRemoveIPv4Button, "mRemoveIPv4Button");
      this.mRemoveIPv4Button.Name = "mRemoveIPv4Button";
      this.mRemoveIPv4Button.UseVisualStyleBackColor = true;
      this.mRemoveIPv4Button.Click += new System.EventHandler(this.OnRemoveIPv4Address);
      // 
      // mAddIpv4Button
      // 
      resources.ApplyResources(this.mAddIpv4Button, "mAddIpv4Button");
      this.mAddIpv4Button.Name = "mAddIpv4Button";
      this.mAddIpv4Button.UseVisualStyleBackColor = true;
      this.mAddIpv4Button.Click += new System.EventHandler(this.OnAddIPv4Address);
      // 
      // mIPv4GridControl
      // 
      resources.ApplyResources(this.mIPv4GridControl, "mIPv4GridControl");
      this.mIPv4GridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.mIPv4GridControl.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mIPv4GridControl.LookAndFeel.UseWindowsXPTheme = true;
      this.mIPv4GridControl.MainView = this.mIPv4GridView;
      this.mIPv4GridControl.Name = "mIPv4GridControl";
      this.mIPv4GridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mIPv4AddressTextEdit});
      this.mIPv4GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mIPv4GridView});
      // 
      // mIPv4GridView
      // 
      this.mIPv4GridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mIPv4AddressColumn,
            this.mIPv4AddressMaskColumn});
      this.mIPv4GridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.mIPv4GridView.GridControl = this.mIPv4GridControl;
      resources.ApplyResources(this.mIPv4GridView, "mIPv4GridView");
      this.mIPv4GridView.Name = "mIPv4GridView";
      this.mIPv4GridView.OptionsBehavior.AutoExpandAllGroups = true;
      this.mIPv4GridView.OptionsBehavior.FocusLeaveOnTab = true;
      this.mIPv4GridView.OptionsCustomization.AllowColumnMoving = false;
      this.mIPv4GridView.OptionsCustomization.AllowFilter = false;
      this.mIPv4GridView.OptionsCustomization.AllowGroup = false;
      this.mIPv4GridView.OptionsCustomization.AllowSort = false;
      this.mIPv4GridView.OptionsDetail.EnableMasterViewMode = false;
      this.mIPv4GridView.OptionsDetail.ShowDetailTabs = false;
      this.mIPv4GridView.OptionsDetail.SmartDetailExpand = false;
      this.mIPv4GridView.OptionsHint.ShowFooterHints = false;
      this.mIPv4GridView.OptionsLayout.Columns.AddNewColumns = false;
      this.mIPv4GridView.OptionsLayout.Columns.RemoveOldColumns = false;
      this.mIPv4GridView.OptionsMenu.EnableColumnMenu = false;
      this.mIPv4GridView.OptionsMenu.EnableFooterMenu = false;
      this.mIPv4GridView.OptionsMenu.EnableGroupPanelMenu = false;
      this.mIPv4GridView.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.mIPv4GridView.OptionsNavigation.AutoFocusNewRow = true;
      this.mIPv4GridView.OptionsNavigation.UseTabKey = false;
      this.mIPv4GridView.OptionsSelection.MultiSelect = true;
      this.mIPv4GridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
      this.mIPv4GridView.OptionsView.ShowDetailButtons = false;
      this.mIPv4GridView.OptionsView.ShowGroupExpandCollapseButtons = false;
      this.mIPv4GridView.OptionsView.ShowGroupPanel = false;
      this.mIPv4GridView.OptionsView.ShowIndicator = false;
      this.mIPv4GridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.mIPv4GridView_RowCellStyle);
      this.mIPv4GridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnIPv4SelectionChanged);
      this.mIPv4GridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mIPv4GridView_ShowEditor);
      this.mIPv4GridView.HiddenEditor += new System.EventHandler(this.mIPv4GridView_HiddenEditor);
      this.mIPv4GridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.mIPv4GridView_CustomRowFilter);
      this.mIPv4GridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidatingIPv4Cell);
      this.mIPv4GridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mIPv4GridView_InvalidValueException);
      // 
      // mIPv4AddressColumn
      // 
      resources.ApplyResources(this.mIPv4AddressColumn, "mIPv4AddressColumn");
      this.mIPv4AddressColumn.FieldName = "AddressText";
      this.mIPv4AddressColumn.Name = "mIPv4AddressColumn";
      this.mIPv4AddressColumn.OptionsColumn.AllowMove = false;
      // 
      // mIPv4AddressMaskColumn
      // 
      resources.ApplyResources(this.mIPv4AddressMaskColumn, "mIPv4AddressMaskColumn");
      this.mIPv4AddressMaskColumn.FieldName = "AddressMask";
      this.mIPv4AddressMaskColumn.Name = "mIPv4AddressMaskColumn";
      this.mIPv4AddressMaskColumn.OptionsColumn.AllowMove = false;
      // 
      // mIPv4AddressTextEdit
      // 
      resources.ApplyResources(this.mIPv4AddressTextEdit, "mIPv4AddressTextEdit");
      this.mIPv4AddressTextEdit.Name = "mIPv4AddressTextEdit";
      // 
      // mIPv4StandardGatewayTextBox
      // 
      resources.ApplyResources(this.mIPv4StandardGatewayTextBox, "mIPv4StandardGatewayTextBox");
      this.mIPv4StandardGatewayTextBox.Name = "mIPv4StandardGatewayTextBox";
      this.mIPv4StandardGatewayTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ControlValidating);
      // 
      // mIPv4StandardGatewayLabel
      // 
      resources.ApplyResources(this.mIPv4StandardGatewayLabel, "mIPv4StandardGatewayLabel");
      this.mInfoProvider.SetIconAlignment(this.mIPv4StandardGatewayLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv4StandardGatewayLabel.IconAlignment"))));
      this.mErrorProvider.SetIconAlignment(this.mIPv4StandardGatewayLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv4StandardGatewayLabel.IconAlignment1"))));
      this.mIPv4StandardGatewayLabel.Name = "mIPv4StandardGatewayLabel";
      // 
      // mIPv6Group
      // 
      this.mIPv6Group.AllowDrop = true;
      this.mIPv6Group.AutoSizeGroup = true;
      this.mIPv6Group.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.mIPv6Group.BackColor = System.Drawing.SystemColors.Window;
      this.mIPv6Group.Controls.Add(this.mIPv6AddrConfigSelectBox);
      this.mIPv6Group.Controls.Add(this.mIpv6EnabledBtn);
      this.mIPv6Group.Controls.Add(this.mRemoveIPv6Button);
      this.mIPv6Group.Controls.Add(this.mAddIPv6Button);
      this.mIPv6Group.Controls.Add(this.mIPv6GridControl);
      this.mIPv6Group.Controls.Add(this.mIPv6StandardGatewayTextBox);
      this.mIPv6Group.Controls.Add(this.mIPv6StandardGatewayLabel);
      resources.ApplyResources(this.mIPv6Group, "mIPv6Group");
      this.mIPv6Group.Image = null;
      this.mIPv6Group.Name = "mIPv6Group";
      // 
      // mIpv6EnabledBtn
      // 
      resources.ApplyResources(this.mIpv6EnabledBtn, "mIpv6EnabledBtn");
      this.mIpv6EnabledBtn.Name = "mIpv6EnabledBtn";
      this.mIpv6EnabledBtn.UseVisualStyleBackColor = true;
      this.mIpv6EnabledBtn.CheckedChanged += new System.EventHandler(this.mIpv6EnabledBtn_CheckedChanged);
      // 
      // mRemoveIPv6Button
      // 
      resources.ApplyResources(this.mRemoveIPv6Button, "mRemoveIPv6Button");
      this.mRemoveIPv6Button.Name = "mRemoveIPv6Button";
      this.mRemoveIPv6Button.UseVisualStyleBackColor = true;
      this.mRemoveIPv6Button.Click += new System.EventHandler(this.OnRemoveIPv6Address);
      // 
      // mAddIPv6Button
      // 
      resources.ApplyResources(this.mAddIPv6Button, "mAddIPv6Button");
      this.mAddIPv6Button.Name = "mAddIPv6Button";
      this.mAddIPv6Button.UseVisualStyleBackColor = true;
      this.mAddIPv6Button.Click += new System.EventHandler(this.OnAddIPv6Address);
      // 
      // mIPv6GridControl
      // 
      resources.ApplyResources(this.mIPv6GridControl, "mIPv6GridControl");
      this.mIPv6GridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.mIPv6GridControl.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mIPv6GridControl.LookAndFeel.UseWindowsXPTheme = true;
      this.mIPv6GridControl.MainView = this.mIPv6GridView;
      this.mIPv6GridControl.Name = "mIPv6GridControl";
      this.mIPv6GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mIPv6GridView});
      // 
      // mIPv6GridView
      // 
      this.mIPv6GridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mIPv6AddressColumn,
            this.mIPv6PrefixColumn});
      this.mIPv6GridView.GridControl = this.mIPv6GridControl;
      resources.ApplyResources(this.mIPv6GridView, "mIPv6GridView");
      this.mIPv6GridView.Name = "mIPv6GridView";
      this.mIPv6GridView.OptionsBehavior.AutoExpandAllGroups = true;
      this.mIPv6GridView.OptionsBehavior.FocusLeaveOnTab = true;
      this.mIPv6GridView.OptionsCustomization.AllowColumnMoving = false;
      this.mIPv6GridView.OptionsCustomization.AllowFilter = false;
      this.mIPv6GridView.OptionsCustomization.AllowGroup = false;
      this.mIPv6GridView.OptionsCustomization.AllowSort = false;
      this.mIPv6GridView.OptionsDetail.EnableMasterViewMode = false;
      this.mIPv6GridView.OptionsDetail.ShowDetailTabs = false;
      this.mIPv6GridView.OptionsDetail.SmartDetailExpand = false;
      this.mIPv6GridView.OptionsHint.ShowFooterHints = false;
      this.mIPv6GridView.OptionsLayout.Columns.AddNewColumns = false;
      this.mIPv6GridView.OptionsLayout.Columns.RemoveOldColumns = false;
      this.mIPv6GridView.OptionsMenu.EnableColumnMenu = false;
      this.mIPv6GridView.OptionsMenu.EnableFooterMenu = false;
      this.mIPv6GridView.OptionsMenu.EnableGroupPanelMenu = false;
      this.mIPv6GridView.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.mIPv6GridView.OptionsNavigation.AutoFocusNewRow = true;
      this.mIPv6GridView.OptionsNavigation.UseTabKey = false;
      this.mIPv6GridView.OptionsSelection.MultiSelect = true;
      this.mIPv6GridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
      this.mIPv6GridView.OptionsView.ShowDetailButtons = false;
      this.mIPv6GridView.OptionsView.ShowGroupExpandCollapseButtons = false;
      this.mIPv6GridView.OptionsView.ShowGroupPanel = false;
      this.mIPv6GridView.OptionsView.ShowIndicator = false;
      this.mIPv6GridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.mIPv6GridView_RowCellStyle);
      this.mIPv6GridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnIPv6AddressSelectionChanged);
      this.mIPv6GridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mIPv6GridView_ShowEditor);
      this.mIPv6GridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.mIPv6GridView_CustomRowFilter);
      this.mIPv6GridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidatingIPv6Cell);
      // 
      // mIPv6AddressColumn
      // 
      resources.ApplyResources(this.mIPv6AddressColumn, "mIPv6AddressColumn");
      this.mIPv6AddressColumn.FieldName = "Address6Text";
      this.mIPv6AddressColumn.Name = "mIPv6AddressColumn";
      this.mIPv6AddressColumn.OptionsColumn.AllowMove = false;
      // 
      // mIPv6PrefixColumn
      // 
      resources.ApplyResources(this.mIPv6PrefixColumn, "mIPv6PrefixColumn");
      this.mIPv6PrefixColumn.FieldName = "Prefix";
      this.mIPv6PrefixColumn.Name = "mIPv6PrefixColumn";
      this.mIPv6PrefixColumn.OptionsColumn.AllowMove = false;
      // 
      // mIPv6StandardGatewayTextBox
      // 
      resources.ApplyResources(this.mIPv6StandardGatewayTextBox, "mIPv6StandardGatewayTextBox");
      this.mInfoProvider.SetIconAlignment(this.mIPv6StandardGatewayTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv6StandardGatewayTextBox.IconAlignment"))));
      this.mErrorProvider.SetIconAlignment(this.mIPv6StandardGatewayTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv6StandardGatewayTextBox.IconAlignment1"))));
      this.mIPv6StandardGatewayTextBox.Name = "mIPv6StandardGatewayTextBox";
      this.mIPv6StandardGatewayTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ControlValidating);
      // 
      // mIPv6StandardGatewayLabel
      // 
      resources.ApplyResources(this.mIPv6StandardGatewayLabel, "mIPv6StandardGatewayLabel");
      this.mInfoProvider.SetIconAlignment(this.mIPv6StandardGatewayLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv6StandardGatewayLabel.IconAlignment"))));
      this.mErrorProvider.SetIconAlignment(this.mIPv6StandardGatewayLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv6StandardGatewayLabel.IconAlignment1"))));
      this.mIPv6StandardGatewayLabel.Name = "mIPv6StandardGatewayLabel";
      // 
      // mErrorProvider
      // 
      this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.mErrorProvider.ContainerControl = this;
      resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
      // 
      // mWindowsStackGroup
      // 
      this.mWindowsStackGroup.AllowDrop = true;
      this.mWindowsStackGroup.AutoSizeGroup = true;
      this.mWindowsStackGroup.BackColor = System.Drawing.SystemColors.Window;
      this.mWindowsStackGroup.Controls.Add(this.mWindowsStackInfoLabel);
      resources.ApplyResources(this.mWindowsStackGroup, "mWindowsStackGroup");
      this.mWindowsStackGroup.Image = null;
      this.mWindowsStackGroup.Name = "mWindowsStackGroup";
      // 
      // mWindowsStackInfoLabel
      // 
      resources.ApplyResources(this.mWindowsStackInfoLabel, "mWindowsStackInfoLabel");
      this.mWindowsStackInfoLabel.Name = "mWindowsStackInfoLabel";
      // 
      // mCANwinStackGroup
      // 
      this.mCANwinStackGroup.AllowDrop = true;
      this.mCANwinStackGroup.AutoSizeGroup = true;
      this.mCANwinStackGroup.BackColor = System.Drawing.SystemColors.Window;
      this.mCANwinStackGroup.Controls.Add(this.mCANwinStackLabel);
      resources.ApplyResources(this.mCANwinStackGroup, "mCANwinStackGroup");
      this.mCANwinStackGroup.Image = null;
      this.mCANwinStackGroup.Name = "mCANwinStackGroup";
      // 
      // mCANwinStackLabel
      // 
      resources.ApplyResources(this.mCANwinStackLabel, "mCANwinStackLabel");
      this.mCANwinStackLabel.Name = "mCANwinStackLabel";
      // 
      // mEthernetGroup2
      // 
      this.mEthernetGroup2.AllowDrop = true;
      this.mEthernetGroup2.AutoSizeGroup = true;
      this.mEthernetGroup2.BackColor = System.Drawing.SystemColors.Window;
      this.mEthernetGroup2.Controls.Add(this.mManualMacAddressLabel);
      this.mEthernetGroup2.Controls.Add(this.mManualMacAddressTextBox);
      resources.ApplyResources(this.mEthernetGroup2, "mEthernetGroup2");
      this.mEthernetGroup2.Image = null;
      this.mEthernetGroup2.Name = "mEthernetGroup2";
      // 
      // mManualMacAddressLabel
      // 
      resources.ApplyResources(this.mManualMacAddressLabel, "mManualMacAddressLabel");
      this.mManualMacAddressLabel.Name = "mManualMacAddressLabel";
      // 
      // mManualMacAddressTextBox
      // 
      resources.ApplyResources(this.mManualMacAddressTextBox, "mManualMacAddressTextBox");
      this.mManualMacAddressTextBox.Name = "mManualMacAddressTextBox";
      this.mManualMacAddressTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ControlValidating);
      // 
      // mAdvancedGroup
      // 
      this.mAdvancedGroup.AutoSizeGroup = true;
      this.mAdvancedGroup.BackColor = System.Drawing.SystemColors.Window;
      this.mAdvancedGroup.Controls.Add(this.mMtuLabel);
      this.mAdvancedGroup.Controls.Add(this.mMtuText);
      resources.ApplyResources(this.mAdvancedGroup, "mAdvancedGroup");
      this.mAdvancedGroup.Image = null;
      this.mAdvancedGroup.Name = "mAdvancedGroup";
      // 
      // mMtuLabel
      // 
      resources.ApplyResources(this.mMtuLabel, "mMtuLabel");
      this.mMtuLabel.Name = "mMtuLabel";
      // 
      // mMtuText
      // 
      resources.ApplyResources(this.mMtuText, "mMtuText");
      this.mMtuText.Name = "mMtuText";
      this.mMtuText.Validating += new System.ComponentModel.CancelEventHandler(this.ControlValidating);
      // 
      // mInfoProvider
      // 
      this.mInfoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.mInfoProvider.ContainerControl = this;
      resources.ApplyResources(this.mInfoProvider, "mInfoProvider");
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "info_16x16.ico");
      this.imageList1.Images.SetKeyName(1, "exclamationMark_16x16.ico");
      this.imageList1.Images.SetKeyName(2, "error_16x16.ico");
      // 
      // mIPv6AddrConfigSelectBox
      // 
      resources.ApplyResources(this.mIPv6AddrConfigSelectBox, "mIPv6AddrConfigSelectBox");
      this.mIPv6AddrConfigSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mIPv6AddrConfigSelectBox.FormattingEnabled = true;
      this.mIPv6AddrConfigSelectBox.Name = "mIPv6AddrConfigSelectBox";
      this.mIPv6AddrConfigSelectBox.SelectedIndexChanged += new System.EventHandler(this.mIPv6AddrConfigSelectBox_SelectedIndexChanged);
      // 
      // StackSettingsPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mAdvancedGroup);
      this.Controls.Add(this.mIPv6Group);
      this.Controls.Add(this.mIPv4Group);
      this.Controls.Add(this.mEthernetGroup2);
      this.Controls.Add(this.mEthernetGroup1);
      this.Controls.Add(this.mCANwinStackGroup);
      this.Controls.Add(this.mWindowsStackGroup);
      this.MinimumSize = new System.Drawing.Size(100, 200);
      this.Name = "StackSettingsPage";
      this.mEthernetGroup1.ResumeLayout(false);
      this.mEthernetGroup1.PerformLayout();
      this.mIPv4Group.ResumeLayout(false);
      this.mIPv4Group.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv4GridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv4GridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv4AddressTextEdit)).EndInit();
      this.mIPv6Group.ResumeLayout(false);
      this.mIPv6Group.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv6GridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mIPv6GridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
      this.mWindowsStackGroup.ResumeLayout(false);
      this.mCANwinStackGroup.ResumeLayout(false);
      this.mEthernetGroup2.ResumeLayout(false);
      this.mEthernetGroup2.PerformLayout();
      this.mAdvancedGroup.ResumeLayout(false);
      this.mAdvancedGroup.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mInfoProvider)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private Vector.Common.Forms.TitledGroup mEthernetGroup1;
    private System.Windows.Forms.RadioButton mUseAdapterMacAddressButton;
    private System.Windows.Forms.RadioButton mUseManualMacAddressButton;
    private Vector.Common.Forms.TitledGroup mIPv4Group;
    private Vector.Common.Forms.TitledGroup mIPv6Group;
    private System.Windows.Forms.MaskedTextBox mMacAddressTextBox;
    private DevExpress.XtraGrid.GridControl mIPv4GridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView mIPv4GridView;
    private DevExpress.XtraGrid.Columns.GridColumn mIPv4AddressColumn;
    private DevExpress.XtraGrid.Columns.GridColumn mIPv4AddressMaskColumn;
    private System.Windows.Forms.TextBox mIPv4StandardGatewayTextBox;
    private System.Windows.Forms.Label mIPv4StandardGatewayLabel;
    private System.Windows.Forms.TextBox mIPv6StandardGatewayTextBox;
    private System.Windows.Forms.Label mIPv6StandardGatewayLabel;
    private DevExpress.XtraGrid.GridControl mIPv6GridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView mIPv6GridView;
    private DevExpress.XtraGrid.Columns.GridColumn mIPv6AddressColumn;
    private DevExpress.XtraGrid.Columns.GridColumn mIPv6PrefixColumn;
    private System.Windows.Forms.ErrorProvider mErrorProvider;
    private Vector.Common.Forms.TitledGroup mWindowsStackGroup;
    private System.Windows.Forms.Label mWindowsStackInfoLabel;
    private Vector.Common.Forms.TitledGroup mCANwinStackGroup;
    private System.Windows.Forms.Label mCANwinStackLabel;
    private System.Windows.Forms.Button mRemoveIPv4Button;
    private System.Windows.Forms.Button mAddIpv4Button;
    private System.Windows.Forms.Button mRemoveIPv6Button;
    private System.Windows.Forms.Button mAddIPv6Button;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mIPv4AddressTextEdit;
    private Vector.Common.Forms.TitledGroup mEthernetGroup2;
    private System.Windows.Forms.Label mManualMacAddressLabel;
    private System.Windows.Forms.MaskedTextBox mManualMacAddressTextBox;
    private System.Windows.Forms.ErrorProvider mInfoProvider;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.CheckBox mIPv4EnabledBtn;
    private System.Windows.Forms.CheckBox mIpv6EnabledBtn;
    private System.Windows.Forms.ComboBox mIPv4AddrConfigSelectBox;
    private Vector.Common.Forms.TitledGroup mAdvancedGroup;
    private System.Windows.Forms.Label mMtuLabel;
    private System.Windows.Forms.TextBox mMtuText;
    private System.Windows.Forms.ComboBox mIPv6AddrConfigSelectBox;
  }
}
