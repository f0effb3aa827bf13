namespace ZenraRo.NodeSignalPanel
{
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraEditors.Repository;
    using System.Drawing;
    using System.Resources;

    internal class VMessageControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private bool mDisposed = false;

        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private System.Windows.Forms.BindingSource vMessageListBindingSource;
        private System.Windows.Forms.BindingSource vSignalListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colRxNodeString;
        private DevExpress.XtraGrid.Views.Grid.GridView mDetailView;
        private DevExpress.XtraGrid.Columns.GridColumn colSignalName;
        private DevExpress.XtraGrid.Columns.GridColumn colPhysValue;
        private DevExpress.XtraGrid.Columns.GridColumn colRawValue;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupUpdate;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn colUnit;
        private DevExpress.XtraGrid.Columns.GridColumn colSubframe;
        private DevExpress.XtraGrid.Columns.GridColumn colMultiplexor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditPhys;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditRaw;
        private DevExpress.XtraGrid.Columns.GridColumn colTxNodeString;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbolicValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboSymbolicValue;
        private DevExpress.XtraGrid.Columns.GridColumn colTxAck;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit pictureTxAck;
        private DevExpress.XtraGrid.Columns.GridColumn colSigLen;
        private DevExpress.Utils.ImageCollection mPendingImageList;
        private DevExpress.Utils.ImageCollection mSignalImageList;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMessageCAN;
        private DevExpress.Utils.ImageCollection mMessageImageList;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMessageLIN;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMessageFR;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMessageETH;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMessageDefault;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMessagePDU;

        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNodeCAN;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNodeLIN;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNodeFR;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNodeETH;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNodeDefault;
        private DevExpress.Utils.ImageCollection mNodeImageList;

        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNameDefault;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNameCAN;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNameLIN;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNameFR;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditNameETH;

        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMuxDefault;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMuxCAN;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMuxLIN;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMuxFR;
        private Vector.Common.DevExpress.RepositoryItemImageTextEdit textEditMuxETH;
        private DevExpress.Utils.ImageCollection mMuxImageList;

        #region Main
        public VMessageControl()
        {
            this.InitializeComponent();
        }

        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return this.mGridControl; }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return this.mGridView; }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView DetailView
        {
            get { return this.mDetailView; }
        }

        public DevExpress.Utils.ImageCollection PendingImageList
        {
            get { return this.mPendingImageList; }
        }

        public DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit UpdateButton
        {
            get { return this.repositoryItemButtonEditUpdate; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn MessageColumn
        {
            get { return this.colName; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn RxNodeColumn
        {
            get { return this.colRxNodeString; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn TxNodeColumn
        {
            get { return this.colTxNodeString; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn ButtonColumn
        {
            get { return this.colGroupUpdate; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn SignalColumn
        {
            get { return this.colSignalName; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn MuxColumn
        {
            get { return this.colMultiplexor; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn SubframeColumn
        {
            get { return this.colSubframe; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn PhysColumn
        {
            get { return this.colPhysValue; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn RawColumn
        {
            get { return this.colRawValue; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn UnitColumn
        {
            get { return this.colUnit; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn GroupUpdateColumn
        {
            get { return this.colGroupUpdate; }
        }

        public DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEditPhysValue
        {
            get { return this.textEditPhys; }
        }

        public DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEditRawValue
        {
            get { return this.textEditRaw; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMessageCAN
        {
            get { return this.textEditMessageCAN; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMessageLIN
        {
            get { return this.textEditMessageLIN; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMessageFR
        {
            get { return this.textEditMessageFR; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMessageETH
        {
            get { return this.textEditMessageETH; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMessageDefault
        {
            get { return this.textEditMessageDefault; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMessagePDU
        {
            get { return this.textEditMessagePDU; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNodeCAN
        {
            get { return this.textEditNodeCAN; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNodeLIN
        {
            get { return this.textEditNodeLIN; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNodeFR
        {
            get { return this.textEditNodeFR; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNodeETH
        {
            get { return this.textEditNodeETH; }
        }


        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNodeDefault
        {
            get { return this.textEditNodeDefault; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNameCAN
        {
            get { return this.textEditNameCAN; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNameLIN
        {
            get { return this.textEditNameLIN; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNameFR
        {
            get { return this.textEditNameFR; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNameETH
        {
            get { return this.textEditNameETH; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditNameDefault
        {
            get { return this.textEditNameDefault; }
        }



        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMuxCAN
        {
            get { return this.textEditMuxCAN; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMuxLIN
        {
            get { return this.textEditMuxLIN; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMuxFR
        {
            get { return this.textEditMuxFR; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMuxETH
        {
            get { return this.textEditMuxETH; }
        }

        public Vector.Common.DevExpress.RepositoryItemImageTextEdit TextEditMuxDefault
        {
            get { return this.textEditMuxDefault; }
        }

        #endregion

        public void Update(bool isPduDatabase)
        {
            this.MessageColumn.Caption = isPduDatabase ? GlobalResources.STR_PDU : GlobalResources.STR_MESSAGE;
        }

        public DevExpress.XtraGrid.Columns.GridColumn SymbolicValueColumn
        {
            get { return this.colSymbolicValue; }
        }

        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboSymbolicValue
        {
            get { return this.comboSymbolicValue; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn TxAckColumn
        {
            get { return this.colTxAck; }
        }

        public DevExpress.XtraGrid.Columns.GridColumn SigLenColumn
        {
            get { return this.colSigLen; }
        }



        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                mDisposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VMessageControl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.SerializableAppearanceObject comboSymbolicValue_Buttons_Appearance = new DevExpress.Utils.SerializableAppearanceObject();
            this.mDetailView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSignalName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEditNameDefault = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.mSignalImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.colMultiplexor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEditMuxDefault = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.colSubframe = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhysValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEditPhys = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colRawValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEditRaw = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSymbolicValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.comboSymbolicValue = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colTxAck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pictureTxAck = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colSigLen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.vMessageListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRxNodeString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditUpdate = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colTxNodeString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEditMessageCAN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.mMessageImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.textEditMessageLIN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditMessageFR = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditMessageETH = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditMessageDefault = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditMessagePDU = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNodeCAN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNodeLIN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNodeFR = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNodeETH = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNodeDefault = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNameCAN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNameLIN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNameFR = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditNameETH = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditMuxCAN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditMuxLIN = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditMuxFR = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.textEditMuxETH = new Vector.Common.DevExpress.RepositoryItemImageTextEdit();
            this.mMuxImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.mNodeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.vSignalListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mPendingImageList = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mDetailView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSignalImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRaw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSymbolicValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTxAck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vMessageListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageCAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMessageImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageLIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageFR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageETH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessagePDU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeCAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeLIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeFR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeETH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameCAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameLIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameFR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameETH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxCAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxLIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxFR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxETH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMuxImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNodeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vSignalListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPendingImageList)).BeginInit();
            this.SuspendLayout();
            // 
            // mDetailView
            // 
            this.mDetailView.Appearance.HideSelectionRow.BackColor = global::System.Drawing.SystemColors.Control;
            this.mDetailView.Appearance.HideSelectionRow.ForeColor = global::System.Drawing.Color.Black;
            this.mDetailView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mDetailView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mDetailView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSignalName,
            this.colMultiplexor,
            this.colSubframe,
            this.colPhysValue,
            this.colRawValue,
            this.colUnit,
            this.colSymbolicValue,
            this.colTxAck,
            this.colSigLen});
            this.mDetailView.GridControl = this.mGridControl;
            this.mDetailView.Name = "mDetailView";
            this.mDetailView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mDetailView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mDetailView.OptionsCustomization.AllowFilter = false;
            this.mDetailView.OptionsCustomization.AllowGroup = false;
            this.mDetailView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mDetailView.OptionsMenu.EnableFooterMenu = false;
            this.mDetailView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mDetailView.OptionsSelection.MultiSelect = true;
            this.mDetailView.OptionsView.ColumnAutoWidth = false;
            this.mDetailView.OptionsView.ShowGroupPanel = false;
            this.mDetailView.OptionsView.ShowIndicator = false;
            this.mDetailView.PaintStyleName = "WindowsXP";
            this.mDetailView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // colSignalName
            // 
            resources.ApplyResources(this.colSignalName, "colSignalName");
            this.colSignalName.ColumnEdit = this.textEditNameDefault;
            this.colSignalName.FieldName = "Name";
            this.colSignalName.Name = "colSignalName";
            this.colSignalName.OptionsColumn.AllowEdit = false;
            this.colSignalName.OptionsColumn.AllowFocus = false;
            this.colSignalName.OptionsColumn.ReadOnly = true;
            // 
            // textEditNameDefault
            // 
            resources.ApplyResources(this.textEditNameDefault, "textEditNameDefault");
            this.textEditNameDefault.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNameDefault.ImageIndex = 3;
            this.textEditNameDefault.ImageList = this.mSignalImageList;
            this.textEditNameDefault.Name = "textEditNameDefault";
            this.textEditNameDefault.ReadOnly = true;
            // 
            // mSignalImageList
            // 
            this.mSignalImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mSignalImageList.ImageStream")));
            this.mSignalImageList.Images.SetKeyName(0, "signalCAN.png");
            this.mSignalImageList.Images.SetKeyName(1, "signalLIN.png");
            this.mSignalImageList.Images.SetKeyName(2, "signalFR.png");
            this.mSignalImageList.Images.SetKeyName(3, "signalDefault.png");
            this.mSignalImageList.Images.SetKeyName(4, "signalETH.png");
            // 
            // colMultiplexor
            // 
            resources.ApplyResources(this.colMultiplexor, "colMultiplexor");
            this.colMultiplexor.ColumnEdit = this.textEditMuxDefault;
            this.colMultiplexor.FieldName = "Multiplexor";
            this.colMultiplexor.Name = "colMultiplexor";
            this.colMultiplexor.OptionsColumn.AllowEdit = false;
            this.colMultiplexor.OptionsColumn.AllowFocus = false;
            this.colMultiplexor.OptionsColumn.ReadOnly = true;
            // 
            // textEditMuxDefault
            // 
            resources.ApplyResources(this.textEditMuxDefault, "textEditMuxDefault");
            this.textEditMuxDefault.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMuxDefault.ImageList = null;
            this.textEditMuxDefault.Name = "textEditMuxDefault";
            this.textEditMuxDefault.ReadOnly = true;
            // 
            // colSubframe
            // 
            resources.ApplyResources(this.colSubframe, "colSubframe");
            this.colSubframe.FieldName = "SubframeName";
            this.colSubframe.Name = "colSubframe";
            this.colSubframe.OptionsColumn.AllowEdit = false;
            this.colSubframe.OptionsColumn.AllowFocus = false;
            this.colSubframe.OptionsColumn.ReadOnly = true;
            // 
            // colPhysValue
            // 
            resources.ApplyResources(this.colPhysValue, "colPhysValue");
            this.colPhysValue.ColumnEdit = this.textEditPhys;
            this.colPhysValue.FieldName = "PhysValueString";
            this.colPhysValue.Name = "colPhysValue";
            this.colPhysValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // textEditPhys
            // 
            resources.ApplyResources(this.textEditPhys, "textEditPhys");
            this.textEditPhys.Name = "textEditPhys";
            // 
            // colRawValue
            // 
            resources.ApplyResources(this.colRawValue, "colRawValue");
            this.colRawValue.ColumnEdit = this.textEditRaw;
            this.colRawValue.FieldName = "RawValueString";
            this.colRawValue.Name = "colRawValue";
            this.colRawValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // textEditRaw
            // 
            resources.ApplyResources(this.textEditRaw, "textEditRaw");
            this.textEditRaw.Name = "textEditRaw";
            // 
            // colUnit
            // 
            resources.ApplyResources(this.colUnit, "colUnit");
            this.colUnit.FieldName = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.OptionsColumn.AllowEdit = false;
            this.colUnit.OptionsColumn.AllowFocus = false;
            this.colUnit.OptionsColumn.ReadOnly = true;
            // 
            // colSymbolicValue
            // 
            resources.ApplyResources(this.colSymbolicValue, "colSymbolicValue");
            this.colSymbolicValue.ColumnEdit = this.comboSymbolicValue;
            this.colSymbolicValue.FieldName = "colSymbolicValue";
            this.colSymbolicValue.Name = "colSymbolicValue";
            this.colSymbolicValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSymbolicValue.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // comboSymbolicValue
            // 
            resources.ApplyResources(this.comboSymbolicValue, "comboSymbolicValue");
            this.comboSymbolicValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboSymbolicValue.Buttons")))),
            });
            this.comboSymbolicValue.Name = "comboSymbolicValue";
            this.comboSymbolicValue.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // colTxAck
            // 
            resources.ApplyResources(this.colTxAck, "colTxAck");
            this.colTxAck.ColumnEdit = this.pictureTxAck;
            this.colTxAck.FieldName = "colTxAck";
            this.colTxAck.Name = "colTxAck";
            this.colTxAck.OptionsColumn.AllowEdit = false;
            this.colTxAck.OptionsColumn.AllowFocus = false;
            this.colTxAck.OptionsColumn.ReadOnly = true;
            this.colTxAck.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // pictureTxAck
            // 
            this.pictureTxAck.Name = "pictureTxAck";
            resources.ApplyResources(this.pictureTxAck, "pictureTxAck");
            // 
            // colSigLen
            // 
            resources.ApplyResources(this.colSigLen, "colSigLen");
            this.colSigLen.FieldName = "Length";
            this.colSigLen.Name = "colSigLen";
            this.colSigLen.OptionsColumn.AllowEdit = false;
            this.colSigLen.OptionsColumn.AllowFocus = false;
            this.colSigLen.OptionsColumn.ReadOnly = true;
            // 
            // mGridControl
            // 
            this.mGridControl.DataSource = this.vMessageListBindingSource;
            resources.ApplyResources(this.mGridControl, "mGridControl");
            gridLevelNode1.LevelTemplate = this.mDetailView;
            gridLevelNode1.RelationName = "SignalList";
            this.mGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditUpdate,
            this.textEditPhys,
            this.textEditRaw,
            this.comboSymbolicValue,
            this.pictureTxAck,
            this.textEditMessageCAN,
            this.textEditMessageLIN,
            this.textEditMessageFR,
            this.textEditMessageETH,
            this.textEditMessageDefault,
            this.textEditMessagePDU,
            this.textEditNodeCAN,
            this.textEditNodeLIN,
            this.textEditNodeFR,
            this.textEditNodeETH,
            this.textEditNodeDefault,
            this.textEditNameCAN,
            this.textEditNameLIN,
            this.textEditNameFR,
            this.textEditNameETH,
            this.textEditNameDefault,
            this.textEditMuxCAN,
            this.textEditMuxLIN,
            this.textEditMuxFR,
            this.textEditMuxETH,
            this.textEditMuxDefault});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView,
            this.mDetailView});
            // 
            // vMessageListBindingSource
            // 
            this.vMessageListBindingSource.DataSource = typeof(ZenraRo.NodeSignalPanel.VMessageList);
            // 
            // mGridView
            // 
            this.mGridView.Appearance.HideSelectionRow.BackColor = global::System.Drawing.SystemColors.Control;
            this.mGridView.Appearance.HideSelectionRow.ForeColor = global::System.Drawing.Color.Black;
            this.mGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colRxNodeString,
            this.colGroupUpdate,
            this.colTxNodeString});
            this.mGridView.FixedLineWidth = 1;
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsDetail.ShowDetailTabs = false;
            this.mGridView.OptionsDetail.SmartDetailExpand = false;
            this.mGridView.OptionsMenu.EnableFooterMenu = false;
            this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.ColumnAutoWidth = false;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.PaintStyleName = "WindowsXP";
            this.mGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // colRxNodeString
            // 
            resources.ApplyResources(this.colRxNodeString, "colRxNodeString");
            this.colRxNodeString.FieldName = "RxNodeString";
            this.colRxNodeString.Name = "colRxNodeString";
            this.colRxNodeString.OptionsColumn.AllowEdit = false;
            this.colRxNodeString.OptionsColumn.AllowFocus = false;
            this.colRxNodeString.OptionsColumn.ReadOnly = true;
            // 
            // colGroupUpdate
            // 
            resources.ApplyResources(this.colGroupUpdate, "colGroupUpdate");
            this.colGroupUpdate.ColumnEdit = this.repositoryItemButtonEditUpdate;
            this.colGroupUpdate.Name = "colGroupUpdate";
            this.colGroupUpdate.OptionsColumn.AllowSize = false;
            this.colGroupUpdate.OptionsColumn.FixedWidth = true;
            // 
            // repositoryItemButtonEditUpdate
            // 
            resources.ApplyResources(this.repositoryItemButtonEditUpdate, "repositoryItemButtonEditUpdate");
            this.repositoryItemButtonEditUpdate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditUpdate.Buttons"))), resources.GetString("repositoryItemButtonEditUpdate.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEditUpdate.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEditUpdate.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEditUpdate.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEditUpdate.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEditUpdate.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEditUpdate.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), comboSymbolicValue_Buttons_Appearance, resources.GetString("repositoryItemButtonEditUpdate.Buttons8"), null, null, ((bool)(resources.GetObject("repositoryItemButtonEditUpdate.Buttons9")))),
            });
            this.repositoryItemButtonEditUpdate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryItemButtonEditUpdate.LookAndFeel.UseWindowsXPTheme = true;
            this.repositoryItemButtonEditUpdate.Name = "repositoryItemButtonEditUpdate";
            this.repositoryItemButtonEditUpdate.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colTxNodeString
            // 
            resources.ApplyResources(this.colTxNodeString, "colTxNodeString");
            this.colTxNodeString.FieldName = "TxNodeString";
            this.colTxNodeString.Name = "colTxNodeString";
            this.colTxNodeString.OptionsColumn.AllowEdit = false;
            this.colTxNodeString.OptionsColumn.AllowFocus = false;
            this.colTxNodeString.OptionsColumn.ReadOnly = true;
            // 
            // textEditMessageCAN
            // 
            resources.ApplyResources(this.textEditMessageCAN, "textEditMessageCAN");
            this.textEditMessageCAN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMessageCAN.ImageIndex = 0;
            this.textEditMessageCAN.ImageList = this.mMessageImageList;
            this.textEditMessageCAN.Name = "textEditMessageCAN";
            this.textEditMessageCAN.ReadOnly = true;
            // 
            // mMessageImageList
            // 
            this.mMessageImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mMessageImageList.ImageStream")));
            this.mMessageImageList.Images.SetKeyName(0, "messageCAN.png");
            this.mMessageImageList.Images.SetKeyName(1, "messageLIN.png");
            this.mMessageImageList.Images.SetKeyName(2, "messageFR.png");
            this.mMessageImageList.Images.SetKeyName(3, "messageDefault.png");
            this.mMessageImageList.Images.SetKeyName(4, "PDU.png");
            this.mMessageImageList.Images.SetKeyName(5, "messageETH.png");
            // 
            // textEditMessageLIN
            // 
            resources.ApplyResources(this.textEditMessageLIN, "textEditMessageLIN");
            this.textEditMessageLIN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMessageLIN.ImageIndex = 1;
            this.textEditMessageLIN.ImageList = this.mMessageImageList;
            this.textEditMessageLIN.Name = "textEditMessageLIN";
            this.textEditMessageLIN.ReadOnly = true;
            // 
            // textEditMessageFR
            // 
            resources.ApplyResources(this.textEditMessageFR, "textEditMessageFR");
            this.textEditMessageFR.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMessageFR.ImageIndex = 2;
            this.textEditMessageFR.ImageList = this.mMessageImageList;
            this.textEditMessageFR.Name = "textEditMessageFR";
            this.textEditMessageFR.ReadOnly = true;
            // 
            // textEditMessageETH
            // 
            this.textEditMessageETH.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMessageETH.ImageIndex = 5;
            this.textEditMessageETH.ImageList = this.mMessageImageList;
            this.textEditMessageETH.Name = "textEditMessageETH";
            this.textEditMessageETH.ReadOnly = true;
            // 
            // textEditMessageDefault
            // 
            resources.ApplyResources(this.textEditMessageDefault, "textEditMessageDefault");
            this.textEditMessageDefault.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMessageDefault.ImageIndex = 3;
            this.textEditMessageDefault.ImageList = this.mMessageImageList;
            this.textEditMessageDefault.Name = "textEditMessageDefault";
            this.textEditMessageDefault.ReadOnly = true;
            // 
            // textEditMessagePDU
            // 
            resources.ApplyResources(this.textEditMessagePDU, "textEditMessagePDU");
            this.textEditMessagePDU.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMessagePDU.ImageIndex = 4;
            this.textEditMessagePDU.ImageList = this.mMessageImageList;
            this.textEditMessagePDU.Name = "textEditMessagePDU";
            this.textEditMessagePDU.ReadOnly = true;
            // 
            // textEditNodeCAN
            // 
            resources.ApplyResources(this.textEditNodeCAN, "textEditNodeCAN");
            this.textEditNodeCAN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNodeCAN.ImageList = null;
            this.textEditNodeCAN.Name = "textEditNodeCAN";
            this.textEditNodeCAN.ReadOnly = true;
            // 
            // textEditNodeLIN
            // 
            resources.ApplyResources(this.textEditNodeLIN, "textEditNodeLIN");
            this.textEditNodeLIN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNodeLIN.ImageList = null;
            this.textEditNodeLIN.Name = "textEditNodeLIN";
            this.textEditNodeLIN.ReadOnly = true;
            // 
            // textEditNodeFR
            // 
            resources.ApplyResources(this.textEditNodeFR, "textEditNodeFR");
            this.textEditNodeFR.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNodeFR.ImageList = null;
            this.textEditNodeFR.Name = "textEditNodeFR";
            this.textEditNodeFR.ReadOnly = true;
            // 
            // textEditNodeETH
            // 
            this.textEditNodeETH.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNodeETH.ImageList = null;
            this.textEditNodeETH.Name = "textEditNodeETH";
            this.textEditNodeETH.ReadOnly = true;
            // 
            // textEditNodeDefault
            // 
            resources.ApplyResources(this.textEditNodeDefault, "textEditNodeDefault");
            this.textEditNodeDefault.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNodeDefault.ImageList = null;
            this.textEditNodeDefault.Name = "textEditNodeDefault";
            this.textEditNodeDefault.ReadOnly = true;
            // 
            // textEditNameCAN
            // 
            resources.ApplyResources(this.textEditNameCAN, "textEditNameCAN");
            this.textEditNameCAN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNameCAN.ImageIndex = 0;
            this.textEditNameCAN.ImageList = this.mSignalImageList;
            this.textEditNameCAN.Name = "textEditNameCAN";
            this.textEditNameCAN.ReadOnly = true;
            // 
            // textEditNameLIN
            // 
            resources.ApplyResources(this.textEditNameLIN, "textEditNameLIN");
            this.textEditNameLIN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNameLIN.ImageIndex = 1;
            this.textEditNameLIN.ImageList = this.mSignalImageList;
            this.textEditNameLIN.Name = "textEditNameLIN";
            this.textEditNameLIN.ReadOnly = true;
            // 
            // textEditNameFR
            // 
            resources.ApplyResources(this.textEditNameFR, "textEditNameFR");
            this.textEditNameFR.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNameFR.ImageIndex = 2;
            this.textEditNameFR.ImageList = this.mSignalImageList;
            this.textEditNameFR.Name = "textEditNameFR";
            this.textEditNameFR.ReadOnly = true;
            // 
            // textEditNameETH
            // 
            this.textEditNameETH.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditNameETH.ImageIndex = 4;
            this.textEditNameETH.ImageList = this.mSignalImageList;
            this.textEditNameETH.Name = "textEditNameETH";
            this.textEditNameETH.ReadOnly = true;
            // 
            // textEditMuxCAN
            // 
            resources.ApplyResources(this.textEditMuxCAN, "textEditMuxCAN");
            this.textEditMuxCAN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMuxCAN.ImageList = null;
            this.textEditMuxCAN.Name = "textEditMuxCAN";
            this.textEditMuxCAN.ReadOnly = true;
            // 
            // textEditMuxLIN
            // 
            resources.ApplyResources(this.textEditMuxLIN, "textEditMuxLIN");
            this.textEditMuxLIN.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMuxLIN.ImageList = null;
            this.textEditMuxLIN.Name = "textEditMuxLIN";
            this.textEditMuxLIN.ReadOnly = true;
            // 
            // textEditMuxFR
            // 
            resources.ApplyResources(this.textEditMuxFR, "textEditMuxFR");
            this.textEditMuxFR.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMuxFR.ImageList = null;
            this.textEditMuxFR.Name = "textEditMuxFR";
            this.textEditMuxFR.ReadOnly = true;
            // 
            // textEditMuxETH
            // 
            this.textEditMuxETH.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.textEditMuxETH.ImageList = null;
            this.textEditMuxETH.Name = "textEditMuxETH";
            this.textEditMuxETH.ReadOnly = true;
            // 
            // mMuxImageList
            // 
            this.mMuxImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mMuxImageList.ImageStream")));
            this.mMuxImageList.Images.SetKeyName(0, "signalMuxCAN.png");
            this.mMuxImageList.Images.SetKeyName(1, "signalMuxLIN.png");
            this.mMuxImageList.Images.SetKeyName(2, "signalMuxFR.png");
            this.mMuxImageList.Images.SetKeyName(3, "signalMuxDefault.png");
            this.mMuxImageList.Images.SetKeyName(4, "signalMuxETH.png");

            // 
            // mNodeImageList
            // 
            this.mNodeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mNodeImageList.ImageStream")));
            this.mNodeImageList.Images.SetKeyName(0, "nodeCAN.png");
            this.mNodeImageList.Images.SetKeyName(1, "nodeLIN.png");
            this.mNodeImageList.Images.SetKeyName(2, "nodeFR.png");
            this.mNodeImageList.Images.SetKeyName(3, "nodeDefault.png");
            this.mNodeImageList.Images.SetKeyName(4, "nodeETH.png");

            // 
            // vSignalListBindingSource
            // 
            this.vSignalListBindingSource.DataSource = typeof(ZenraRo.NodeSignalPanel.VSignalList);
            // 
            // mPendingImageList
            // 
            this.mPendingImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mPendingImageList.ImageStream")));
            resources.ApplyResources(this.mPendingImageList, "mPendingImageList");
            this.mPendingImageList.Images.SetKeyName(0, "signalPendingCAN.ico");
            this.mPendingImageList.Images.SetKeyName(1, "signalPendingLIN.ico");
            this.mPendingImageList.Images.SetKeyName(2, "signalPendingFR.ico");
            this.mPendingImageList.Images.SetKeyName(3, "signalPendingDefault.ico");
            this.mPendingImageList.Images.SetKeyName(4, "signalPendingETH.ico");
            // 
            // VMessageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGridControl);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "VMessageControl";
            ((System.ComponentModel.ISupportInitialize)(this.mDetailView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSignalImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRaw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSymbolicValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTxAck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vMessageListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageCAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMessageImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageLIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageFR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageETH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessageDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMessagePDU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeCAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeLIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeFR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeETH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNodeDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameCAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameLIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameFR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNameETH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxCAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxLIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxFR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMuxETH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMuxImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNodeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vSignalListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPendingImageList)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
