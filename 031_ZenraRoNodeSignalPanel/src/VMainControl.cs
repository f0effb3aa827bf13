/*
 * Builds a user control with a tool strip above a view panel, and exposes the strip's parts
 * through properties so that an owning view can attach events and swap content. Update(model)
 * reads the model's PDU flag, transmitting node name, bus context and node selection list. It then
 * rebuilds the strip's item order, picks a node icon by bus type, relabels the first view entry
 * and sets the title. In bus context the strip leads with a node picture and the checkable network
 * combo box; otherwise it leads with the node label.
 */
namespace ZenraRo.NodeSignalPanel
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;

    internal class VMainControl : UserControl
    {
        public VMainControl()
        {
            InitializeComponent();

            // Selects the first of the three view entries loaded from resources, so the combo box
            // never starts empty. This runs before any outside handler can be attached, so it
            // raises nothing for an owner.
            mComboBox.SelectedIndex = 0;

            // Passes the four grouping menu items to the grouping button, so it has to follow
            // InitializeComponent, which creates them.
            GroupingDropDownView.Init(mButtonNone, mButtonMessage, mButtonRxNode, mButtonMux);
        }

        public ToolStrip ToolStrip
        {
            get
            {
                return mToolStrip;
            }
        }

        public Panel ViewPanel
        {
            get
            {
                return mViewPanel;
            }
        }

        public ToolStripComboBox ViewComboBox
        {
            get
            {
                return mComboBox;
            }
        }

        public ToolStripLabel NodeLabel
        {
            get
            {
                return mNodeLabel;
            }
        }

        public VGroupingToolStripDropDownButton GroupingDropDownView
        {
            get
            {
                return mDropDownView;
            }
        }

        public ToolStripDropDownButton DropDownEdit
        {
            get
            {
                return mDropDownEdit;
            }
        }

        public ToolStripDropDownButton ColumnsDropDownView
        {
            get
            {
                return mDropDownColumns;
            }

            // If the old button is on the strip, the new one takes its exact position. If it is
            // not (index -1), only the field changes, and the new button shows at the next
            // UpdateToolstrip, because both item lists there read this field.
            set
            {
                int index = mToolStrip.Items.IndexOf(mDropDownColumns);
                mDropDownColumns = value;

                if (index != -1)
                {
                    mToolStrip.Items.RemoveAt(index);
                    mToolStrip.Items.Insert(index, mDropDownColumns);
                }
            }
        }

        public ToolStripCheckComboBox NetworkComboBox
        {
            get
            {
                return mToolStripCheckComboBox;
            }
        }

        public void Update(VModel model)
        {
            // Each model value is read once up front and used for the toolbar rebuild, the icon
            // choice and the combo box label.
            bool pduDatabase = model.IsPduDatabase;
            string txECUName = model.TxECUName;
            bool busContext = model.BusContext;
            VNodeSelectionList nodeSelectionList = model.NodeSelectionList;

            UpdateToolstrip(busContext, nodeSelectionList);
            NodeLabel.Text = txECUName;

            // Bus context overrides the bus type and always shows the default icon. The indices
            // follow the SetKeyName order in InitializeComponent, so reordering those keys changes
            // which icon each bus gets.
            if (busContext)
            {
                NodeLabel.Image = mNodeImageList.Images[3]; // default
            }
            else if (model.BusType == JaldaNex.BusType.BusType_CAN)
            {
                NodeLabel.Image = mNodeImageList.Images[0]; // CAN
            }
            else if (model.BusType == JaldaNex.BusType.BusType_LIN)
            {
                NodeLabel.Image = mNodeImageList.Images[1]; // LIN
            }
            else if (model.BusType == JaldaNex.BusType.BusType_FlexRay)
            {
                NodeLabel.Image = mNodeImageList.Images[2]; // FlexRay
            }
            else if (model.BusType == JaldaNex.BusType.BusType_Ethernet)
            {
                NodeLabel.Image = mNodeImageList.Images[4]; // Ethernet
            }
            else
            {
                NodeLabel.Image = mNodeImageList.Images[3]; // default
            }

            // Only entry 0 is relabelled: a PDU database shows the PDU text and any other shows
            // the message text. The other two entries keep their resource strings.
            ViewComboBox.Items[0] = pduDatabase ? GlobalResources.STR_PDUS : GlobalResources.STR_MESSAGES;

            GroupingDropDownView.Update(pduDatabase);
            Text = VUtilFunctions.Instance.GetWindowTitle(model);
        }

        public ToolStripMenuItem ButtonResetSignals
        {
            get
            {
                return mButtonResetSignals;
            }
        }

        /// <summary>
        /// Both layouts share the separators, the view combo box and the three drop-downs; they
        /// differ only in the leading items.
        /// </summary>
        private void UpdateToolstrip(bool busContext, VNodeSelectionList nodeSelectionList)
        {
            // The items are removed one by one: under Mono Clear takes the hosted controls off a shown strip.
            while (mToolStrip.Items.Count > 0)
            {
                mToolStrip.Items.RemoveAt(0);
            }

            // The network combo box is refilled only in bus context, with each node selection
            // added and checked according to its Activated flag.
            if (busContext)
            {
                // remove checked changed events to prevent refilling of the default message/signal views by the event handlers
                mToolStripCheckComboBox.RemoveEventHandler();
                mToolStripCheckComboBox.Items.Clear();

                foreach (VNodeSelection nodeSelection in nodeSelectionList)
                {
                    mToolStripCheckComboBox.Items.Add(nodeSelection, nodeSelection.Activated);
                }

                // reattach event
                mToolStripCheckComboBox.AddEventHandler();

                // The node picture and network combo box take the place of the node label. Update
                // still sets the label's text and image even though it is off the strip here.
                mToolStrip.Items.AddRange(new ToolStripItem[] { mNodePic, mToolStripCheckComboBox, mSeperator1, mComboBox, mSeperator2, mDropDownView, mSeperator3, mDropDownColumns, mSeperator4, mDropDownEdit });
            }
            else
            {
                // Without bus context the network combo box is left off the strip, and its items
                // stay as they were last filled.
                mToolStrip.Items.AddRange(new ToolStripItem[] { mNodeLabel, mSeperator1, mComboBox, mSeperator2, mDropDownView, mSeperator3, mDropDownColumns, mSeperator4, mDropDownEdit });
            }
        }

        /// <summary>
        /// The mDisposed flag makes the components container dispose at most once, even across
        /// repeated calls, while base.Dispose runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                mDisposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and applies its resource settings. Layout on the strip and the
        /// control is suspended until the end, so it runs once. The initial item order here holds
        /// every item; Update replaces that order on its first call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VMainControl));
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mNodeLabel = new System.Windows.Forms.ToolStripLabel();
            this.mSeperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.mSeperator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mSeperator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mDropDownColumns = new System.Windows.Forms.ToolStripDropDownButton();
            this.mSeperator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mDropDownEdit = new System.Windows.Forms.ToolStripDropDownButton();
            this.mButtonResetSignals = new System.Windows.Forms.ToolStripMenuItem();
            this.mNodePic = new System.Windows.Forms.ToolStripLabel();
            this.mViewPanel = new System.Windows.Forms.Panel();
            this.mNodeImageList = new DevExpress.Utils.ImageCollection(this.components);
            // grouping dropdown
            this.mDropDownView = new VGroupingToolStripDropDownButton();
            this.mButtonNone = new System.Windows.Forms.ToolStripMenuItem();
            this.mButtonMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.mButtonRxNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mButtonMux = new System.Windows.Forms.ToolStripMenuItem();
            // network combobox
            this.mToolStripCheckComboBox = new ZenraRo.NodeSignalPanel.ToolStripCheckComboBox();
            this.mToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNodeImageList)).BeginInit();
            this.SuspendLayout();
            // 
            // mToolStrip
            // 
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNodeLabel,
            this.mSeperator1,
            this.mComboBox,
            this.mSeperator2,
            this.mDropDownView,
            this.mSeperator3,
            this.mDropDownColumns,
            this.mSeperator4,
            this.mDropDownEdit,
            this.mToolStripCheckComboBox,
            this.mNodePic});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            // 
            // mNodeLabel
            // 
            this.mNodeLabel.Image = global::ZenraRo.NodeSignalPanel.ImageResources.nodeDefault;
            this.mNodeLabel.Name = "mNodeLabel";
            resources.ApplyResources(this.mNodeLabel, "mNodeLabel");
            // 
            // mSeperator
            // 
            this.mSeperator1.Name = "mSeperator1";
            resources.ApplyResources(this.mSeperator1, "mSeperator1");
            // 
            // mComboBox
            // 
            this.mComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBox.Items.AddRange(new object[] {
            resources.GetString("mComboBox.Items"),
            resources.GetString("mComboBox.Items1"),
            resources.GetString("mComboBox.Items2")});
            this.mComboBox.Name = "mComboBox";
            resources.ApplyResources(this.mComboBox, "mComboBox");
            // 
            // mSeperator2
            // 
            this.mSeperator2.Name = "mSeperator2";
            resources.ApplyResources(this.mSeperator2, "mSeperator2");
            // 
            // mSeperator3
            // 
            this.mSeperator3.Name = "mSeperator3";
            resources.ApplyResources(this.mSeperator3, "mSeperator3");
            // 
            // mDropDownColumns
            // 
            this.mDropDownColumns.AutoToolTip = false;
            this.mDropDownColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mDropDownColumns.Name = "mDropDownColumns";
            resources.ApplyResources(this.mDropDownColumns, "mDropDownColumns");
            // 
            // mSeperator4
            // 
            this.mSeperator4.Name = "mSeperator4";
            resources.ApplyResources(this.mSeperator4, "mSeperator4");
            // 
            // mDropDownEdit
            // 
            this.mDropDownEdit.AutoToolTip = false;
            this.mDropDownEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mDropDownEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mButtonResetSignals});
            this.mDropDownEdit.Name = "mDropDownEdit";
            resources.ApplyResources(this.mDropDownEdit, "mDropDownEdit");
            // 
            // mButtonResetSignals
            // 
            this.mButtonResetSignals.Name = "mButtonResetSignals";
            resources.ApplyResources(this.mButtonResetSignals, "mButtonResetSignals");
            // 
            // mNodePic
            // 
            this.mNodePic.Image = global::ZenraRo.NodeSignalPanel.ImageResources.nodeDefault;
            this.mNodePic.Name = "mNodePic";
            resources.ApplyResources(this.mNodePic, "mNodePic");
            // 
            // mViewPanel
            // 
            resources.ApplyResources(this.mViewPanel, "mViewPanel");
            this.mViewPanel.Name = "mViewPanel";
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
            // grouping dropdown
            // 
            this.mDropDownView.AutoToolTip = false;
            this.mDropDownView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mDropDownView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mButtonNone,
            this.mButtonMessage,
            this.mButtonRxNode,
            this.mButtonMux});
            this.mDropDownView.Name = "mDropDownView";
            resources.ApplyResources(this.mDropDownView, "mDropDownView");
            // 
            // mButtonNone
            // 
            this.mButtonNone.Checked = true;
            this.mButtonNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mButtonNone.Name = "mButtonNone";
            resources.ApplyResources(this.mButtonNone, "mButtonNone");
            // 
            // mButtonMessage
            // 
            this.mButtonMessage.Name = "mButtonMessage";
            resources.ApplyResources(this.mButtonMessage, "mButtonMessage");
            // 
            // mButtonRxNode
            // 
            this.mButtonRxNode.Name = "mButtonRxNode";
            resources.ApplyResources(this.mButtonRxNode, "mButtonRxNode");
            // 
            // mButtonMux
            // 
            this.mButtonMux.Name = "mButtonMux";
            resources.ApplyResources(this.mButtonMux, "mButtonMux");
            // 
            // network combobox
            // 
            this.mToolStripCheckComboBox.BackColor = System.Drawing.Color.Transparent;
            this.mToolStripCheckComboBox.Name = "mToolStripCheckComboBox";
            resources.ApplyResources(this.mToolStripCheckComboBox, "mToolStripCheckComboBox");
            // 
            // VMainControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mViewPanel);
            this.Controls.Add(this.mToolStrip);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "VMainControl";
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNodeImageList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // ================================================================
        // Components
        // ================================================================
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Guards Dispose so that the container is released only on the first call.
        /// </summary>
        private bool mDisposed;

        // ================================================================
        // Controls
        // ================================================================
        private ToolStrip mToolStrip;
        /// <summary>
        /// Hosts the active grid control; the owning view clears it and adds a new child on every
        /// view switch.
        /// </summary>
        private Panel mViewPanel;

        private ToolStripLabel mNodeLabel;
        private ToolStripSeparator mSeperator1;
        private ToolStripComboBox mComboBox;
        private VGroupingToolStripDropDownButton mDropDownView;
        private ToolStripMenuItem mButtonNone;
        private ToolStripMenuItem mButtonMessage;
        private ToolStripMenuItem mButtonRxNode;
        private ToolStripSeparator mSeperator2;
        private ToolStripMenuItem mButtonMux;
        private ToolStripSeparator mSeperator3;
        private ToolStripDropDownButton mDropDownEdit;
        private ToolStripMenuItem mButtonResetSignals;
        /// <summary>
        /// Shown only in bus context; UpdateToolstrip detaches its events while refilling it.
        /// </summary>
        private ToolStripCheckComboBox mToolStripCheckComboBox;
        private ToolStripLabel mNodePic;
        /// <summary>
        /// Icons are picked by position in Update, following the key names set after the image
        /// stream loads.
        /// </summary>
        private ImageCollection mNodeImageList;
        private ToolStripSeparator mSeperator4;
        /// <summary>
        /// Replaced through the ColumnsDropDownView setter, which keeps its place on the strip.
        /// </summary>
        private ToolStripDropDownButton mDropDownColumns;
    }
}
