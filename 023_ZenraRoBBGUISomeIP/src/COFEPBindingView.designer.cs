namespace ZenraRo.BBGUI.SomeIP
{
    partial class COFEPBindingView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(COFEPBindingView));
            this.mSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.mGroupConsumerBinding = new DevExpress.XtraEditors.GroupControl();
            this.mGridControlClientFEP = new DevExpress.XtraGrid.GridControl();
            this.mGridViewClientFEP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColClientFEP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColClientAEPProxy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColClientCO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mGroupProviderBinding = new DevExpress.XtraEditors.GroupControl();
            this.mGridControlServerFEP = new DevExpress.XtraGrid.GridControl();
            this.mGridViewServerFEP = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColServerFEP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColServerAEPProxy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColServerConfigInstanceID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColServerCO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mFEPImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainerControl)).BeginInit();
            this.mSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupConsumerBinding)).BeginInit();
            this.mGroupConsumerBinding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlClientFEP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewClientFEP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupProviderBinding)).BeginInit();
            this.mGroupProviderBinding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlServerFEP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewServerFEP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFEPImageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // mSplitContainerControl
            // 
            resources.ApplyResources(this.mSplitContainerControl, "mSplitContainerControl");
            this.mSplitContainerControl.Horizontal = false;
            this.mSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mSplitContainerControl.Name = "mSplitContainerControl";
            this.mSplitContainerControl.Panel1.Controls.Add(this.mGroupConsumerBinding);
            this.mSplitContainerControl.Panel1.MinSize = 100;
            resources.ApplyResources(this.mSplitContainerControl.Panel1, "mSplitContainerControl.mSplitContainerControl_Panel1");
            this.mSplitContainerControl.Panel2.Controls.Add(this.mGroupProviderBinding);
            this.mSplitContainerControl.Panel2.MinSize = 100;
            resources.ApplyResources(this.mSplitContainerControl.Panel2, "mSplitContainerControl.mSplitContainerControl_Panel2");
            this.mSplitContainerControl.SplitterPosition = 273;
            // 
            // mGroupConsumerBinding
            // 
            this.mGroupConsumerBinding.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("groupControl1.AppearanceCaption.Font")));
            this.mGroupConsumerBinding.AppearanceCaption.Options.UseFont = true;
            this.mGroupConsumerBinding.Controls.Add(this.mGridControlClientFEP);
            resources.ApplyResources(this.mGroupConsumerBinding, "mGroupConsumerBinding");
            this.mGroupConsumerBinding.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGroupConsumerBinding.LookAndFeel.UseWindowsXPTheme = true;
            this.mGroupConsumerBinding.Name = "mGroupConsumerBinding";
            // 
            // mGridControlClientFEP
            // 
            resources.ApplyResources(this.mGridControlClientFEP, "mGridControlClientFEP");
            this.mGridControlClientFEP.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.mGridControlClientFEP.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGridControlClientFEP.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControlClientFEP.MainView = this.mGridViewClientFEP;
            this.mGridControlClientFEP.Name = "mGridControlClientFEP";
            this.mGridControlClientFEP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewClientFEP});
            // 
            // mGridViewClientFEP
            // 
            this.mGridViewClientFEP.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mGridViewClientFEP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColClientFEP,
            this.mColClientAEPProxy,
            this.mColClientCO});
            this.mGridViewClientFEP.GridControl = this.mGridControlClientFEP;
            this.mGridViewClientFEP.Name = "mGridViewClientFEP";
            this.mGridViewClientFEP.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewClientFEP.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewClientFEP.OptionsCustomization.AllowFilter = false;
            this.mGridViewClientFEP.OptionsCustomization.AllowGroup = false;
            this.mGridViewClientFEP.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridViewClientFEP.OptionsFilter.AllowFilterEditor = false;
            this.mGridViewClientFEP.OptionsLayout.StoreAllOptions = true;
            this.mGridViewClientFEP.OptionsLayout.StoreAppearance = true;
            this.mGridViewClientFEP.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewClientFEP.OptionsNavigation.UseTabKey = false;
            this.mGridViewClientFEP.OptionsSelection.MultiSelect = true;
            this.mGridViewClientFEP.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mGridViewClientFEP.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewClientFEP.OptionsView.ShowGroupPanel = false;
            this.mGridViewClientFEP.OptionsView.ShowIndicator = false;
            this.mGridViewClientFEP.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewClientFEP_CustomRowCellEdit);
            this.mGridViewClientFEP.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridViewClientFEP_FocusedColumnChanged);
            this.mGridViewClientFEP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewClientFEP_MouseDown);
            // 
            // mColClientFEP
            // 
            resources.ApplyResources(this.mColClientFEP, "mColClientFEP");
            this.mColClientFEP.FieldName = "FEPName";
            this.mColClientFEP.Name = "mColClientFEP";
            this.mColClientFEP.OptionsColumn.AllowEdit = false;
            this.mColClientFEP.OptionsColumn.ReadOnly = true;
            // 
            // mColClientAEPProxy
            // 
            resources.ApplyResources(this.mColClientAEPProxy, "mColClientAEPProxy");
            this.mColClientAEPProxy.FieldName = "AEPProxyName";
            this.mColClientAEPProxy.Name = "mColClientAEPProxy";
            // 
            // mColClientCO
            // 
            resources.ApplyResources(this.mColClientCO, "mColClientCO");
            this.mColClientCO.FieldName = "COName";
            this.mColClientCO.Name = "mColClientCO";
            this.mColClientCO.OptionsColumn.AllowEdit = false;
            this.mColClientCO.OptionsColumn.ReadOnly = true;
            // 
            // mGroupProviderBinding
            // 
            this.mGroupProviderBinding.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("groupControl1.AppearanceCaption.Font1")));
            this.mGroupProviderBinding.AppearanceCaption.Options.UseFont = true;
            this.mGroupProviderBinding.Controls.Add(this.mGridControlServerFEP);
            resources.ApplyResources(this.mGroupProviderBinding, "mGroupProviderBinding");
            this.mGroupProviderBinding.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGroupProviderBinding.LookAndFeel.UseWindowsXPTheme = true;
            this.mGroupProviderBinding.Name = "mGroupProviderBinding";
            // 
            // mGridControlServerFEP
            // 
            resources.ApplyResources(this.mGridControlServerFEP, "mGridControlServerFEP");
            this.mGridControlServerFEP.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.mGridControlServerFEP.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGridControlServerFEP.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControlServerFEP.MainView = this.mGridViewServerFEP;
            this.mGridControlServerFEP.Name = "mGridControlServerFEP";
            this.mGridControlServerFEP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewServerFEP});
            // 
            // mGridViewServerFEP
            // 
            this.mGridViewServerFEP.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mGridViewServerFEP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColServerFEP,
            this.mColServerAEPProxy,
            this.mColServerConfigInstanceID,
            this.mColServerCO});
            this.mGridViewServerFEP.GridControl = this.mGridControlServerFEP;
            this.mGridViewServerFEP.Name = "mGridViewServerFEP";
            this.mGridViewServerFEP.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewServerFEP.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewServerFEP.OptionsCustomization.AllowFilter = false;
            this.mGridViewServerFEP.OptionsCustomization.AllowGroup = false;
            this.mGridViewServerFEP.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridViewServerFEP.OptionsFilter.AllowFilterEditor = false;
            this.mGridViewServerFEP.OptionsLayout.StoreAllOptions = true;
            this.mGridViewServerFEP.OptionsLayout.StoreAppearance = true;
            this.mGridViewServerFEP.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewServerFEP.OptionsNavigation.UseTabKey = false;
            this.mGridViewServerFEP.OptionsSelection.MultiSelect = true;
            this.mGridViewServerFEP.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mGridViewServerFEP.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewServerFEP.OptionsView.ShowGroupPanel = false;
            this.mGridViewServerFEP.OptionsView.ShowIndicator = false;
            this.mGridViewServerFEP.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewServerFEP_CustomRowCellEdit);
            this.mGridViewServerFEP.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridViewServerFEP_FocusedColumnChanged);
            this.mGridViewServerFEP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewServerFEP_MouseDown);
            // 
            // mColServerFEP
            // 
            resources.ApplyResources(this.mColServerFEP, "mColServerFEP");
            this.mColServerFEP.FieldName = "FEPName";
            this.mColServerFEP.Name = "mColServerFEP";
            this.mColServerFEP.OptionsColumn.AllowEdit = false;
            this.mColServerFEP.OptionsColumn.ReadOnly = true;
            // 
            // mColServerAEPProxy
            // 
            resources.ApplyResources(this.mColServerAEPProxy, "mColServerAEPProxy");
            this.mColServerAEPProxy.FieldName = "AEPProxyName";
            this.mColServerAEPProxy.Name = "mColServerAEPProxy";
            // 
            // mColServerConfigInstanceID
            // 
            resources.ApplyResources(this.mColServerConfigInstanceID, "mColServerConfigInstanceID");
            this.mColServerConfigInstanceID.FieldName = "ServerFEPConfig_InstanceID";
            this.mColServerConfigInstanceID.MaxWidth = 50;
            this.mColServerConfigInstanceID.Name = "mColServerConfigInstanceID";
            // 
            // mColServerCO
            // 
            resources.ApplyResources(this.mColServerCO, "mColServerCO");
            this.mColServerCO.FieldName = "COName";
            this.mColServerCO.Name = "mColServerCO";
            this.mColServerCO.OptionsColumn.AllowEdit = false;
            this.mColServerCO.OptionsColumn.ReadOnly = true;
            // 
            // mFEPImageCollection
            // 
            this.mFEPImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mFEPImageCollection.ImageStream")));
            this.mFEPImageCollection.Images.SetKeyName(0, "EndPointReal.png");
            this.mFEPImageCollection.Images.SetKeyName(1, "EndPointSim.png");
            // 
            // COFEPBindingView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mSplitContainerControl);
            this.Name = "COFEPBindingView";
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainerControl)).EndInit();
            this.mSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGroupConsumerBinding)).EndInit();
            this.mGroupConsumerBinding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlClientFEP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewClientFEP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupProviderBinding)).EndInit();
            this.mGroupProviderBinding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlServerFEP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewServerFEP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFEPImageCollection)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl mGridControlServerFEP;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewServerFEP;
        private DevExpress.XtraGrid.Columns.GridColumn mColServerFEP;
        private DevExpress.XtraGrid.Columns.GridColumn mColServerAEPProxy;
        private DevExpress.XtraGrid.Columns.GridColumn mColServerConfigInstanceID;
        private DevExpress.XtraGrid.Columns.GridColumn mColServerCO;
        private DevExpress.XtraGrid.GridControl mGridControlClientFEP;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewClientFEP;
        private DevExpress.XtraGrid.Columns.GridColumn mColClientFEP;
        private DevExpress.XtraGrid.Columns.GridColumn mColClientAEPProxy;
        private DevExpress.XtraGrid.Columns.GridColumn mColClientCO;
        private DevExpress.Utils.ImageCollection mFEPImageCollection;
        private DevExpress.XtraEditors.SplitContainerControl mSplitContainerControl;
        private DevExpress.XtraEditors.GroupControl mGroupConsumerBinding;
        private DevExpress.XtraEditors.GroupControl mGroupProviderBinding;
    }
}
