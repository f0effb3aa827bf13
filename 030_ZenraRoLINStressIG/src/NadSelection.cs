/*
 * Lets the user pick a LIN slave node, or the broadcast address, from a tree and writes the
 * matching NAD and identity bytes into the raw data of the stress entry held by a diagnostic grid.
 * The constructor reads the reconfiguration command type from the grid before building the tree,
 * because that type decides how slave labels are written. Selecting a node records it and enables
 * OK only for the broadcast node or a slave node. OK or a double-click runs ApplySelection, which
 * patches the frame's raw settings per command type; on success the grid is invalidated and
 * DialogResult becomes OK, otherwise None keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.BasicTypes;
using Vector.COMdbLib;

namespace ZenraRo.LIN.StressIG
{
    internal class NADSelection : Form
    {
        /// <summary>
        /// Grid whose Tag must hold the StressEntryData being edited; it is invalidated after a
        /// successful apply.
        /// </summary>
        private DiagnosticDataGrid mDiagGrid;
        private StressEntryData mHostEntry;

        /// <summary>
        /// Broadcast entry in the tree; it carries no Tag and is recognized only by comparing
        /// against this reference.
        /// </summary>
        private TreeNode mBroadcastNode;
        /// <summary>
        /// Last node reported by AfterSelect, null until the user selects something.
        /// </summary>
        private TreeNode mCurrentNode;

        /// <summary>
        /// Stays UnknownCommand unless the grid is interpreted as reconfiguration; selects both the
        /// slave label format and the bytes ApplySelection writes.
        /// </summary>
        private ReconfCommandType mReconfType = ReconfCommandType.UnknownCommand;
        /// <summary>
        /// Byte index the broadcast NAD goes to; for ConditionalChangeNAD, a value of 8 moves the
        /// slave NAD to byte 7 instead of byte 0.
        /// </summary>
        private int mDatabyteIndexSelection;

        private IContainer components;
        private TreeView treeViewNAD;
        private Button buttonOK;
        private Button buttonCancel;
        private CheckBox checkBoxOverride;

        public NADSelection(DiagnosticDataGrid diagGrid, int databyteIndexSelection)
        {
            InitializeComponent();

            mDatabyteIndexSelection = databyteIndexSelection;
            mDiagGrid = diagGrid;

            // Without an entry in the grid's Tag there is no frame to modify, so construction
            // fails at once.
            mHostEntry = diagGrid.Tag as StressEntryData;
            if (mHostEntry == null)
            {
                throw new ApplicationException("Inconsistent state. Entry data is obligatory");
            }

            // Only reconfiguration grids let the user toggle the override box; otherwise it is
            // forced unchecked and disabled, which ApplySelection treats as not writing the
            // optional identity bytes.
            if (mDiagGrid.IsInterpretationAsReconfiguration)
            {
                mReconfType = mDiagGrid.GetReconfCommandType();
                checkBoxOverride.Checked = true;
            }
            else
            {
                checkBoxOverride.Checked = false;
                checkBoxOverride.Enabled = false;
            }

            // Must run after mReconfType is set, since FillTreeView reads it to choose the label
            // format.
            FillTreeView();
            Icon = ResourcesIG.IconWindow;
            // Nothing is selected yet; AfterSelect enables the button once a usable node is
            // chosen.
            buttonOK.Enabled = false;
        }

        /// <summary>
        /// Builds one root with the broadcast node as its first child, followed by one child per
        /// slave of the channel's LIN bus; without channel data or a bus only the broadcast node
        /// appears.
        /// </summary>
        private void FillTreeView()
        {
            // icons
            treeViewNAD.ImageList = new ImageList();
            treeViewNAD.ImageList.Images.Add(ResourcesIG.IconNode);

            // cluster root
            treeViewNAD.Nodes.Add(Strings.STR_DIAG_DIALOG_SLAVE_NODES);
            TreeNode clusterRoot = treeViewNAD.Nodes[0];

            // broadcast
            string sNadCurrent = Strings.STR_DIAG_DIALOG_NODE_BROADCAST + " (" + Strings.STR_DIAG_DIALOG_NAD + "=" + mHostEntry.HostIG.AppData.GetHexDecNumberAsText(127u) + ")";
            clusterRoot.Nodes.Add(sNadCurrent);
            // The node just added is the last child, so its reference is kept here for later
            // comparisons.
            mBroadcastNode = clusterRoot.Nodes[clusterRoot.Nodes.Count - 1];

            // slave nodes
            ChannelData chData = mHostEntry.GetChannelData();
            // Missing channel data yields a null bus, which skips the slave list.
            ILINBus linBus = chData != null ? chData.LINBus : null;

            if (linBus != null)
            {
                // For unknown commands and the AssignNAD response variants, labels show both the
                // initial and the configured NAD; other commands show only the configured NAD.
                bool initialAndNewNAD =
                    mReconfType == ReconfCommandType.UnknownCommand ||
                    mReconfType == ReconfCommandType.AssignNAD_Pos ||
                    mReconfType == ReconfCommandType.AssignNAD_Neg;

                foreach (ILINSlaveNode slaveNode in linBus.LINSlaveNodes)
                {
                    AddSlaveNode(clusterRoot, slaveNode, initialAndNewNAD);
                }
            }

            treeViewNAD.ExpandAll();
        }

        /// <summary>
        /// Appends one child labelled with the slave's name and its NAD numbers in the
        /// application's hex/dec format, and stores the slave in Tag so AfterSelect and
        /// ApplySelection can recognize it.
        /// </summary>
        private void AddSlaveNode(TreeNode parentNode, ILINSlaveNode slave, bool initialAndNewNAD)
        {
            string sNode = slave.Name;

            if (initialAndNewNAD)
            {
                uint initialNad = 255u;
                // 255 is the starting value passed by ref before the slave's initial NAD is read.
                slave.GetInitialNAD(ref initialNad);

                sNode += " (" + Strings.STR_DIAG_DIALOG_INIT_NAD + "=" + mHostEntry.HostIG.AppData.GetHexDecNumberAsText(initialNad) + ", " + Strings.STR_DIAG_DIALOG_NEW_NAD + "=" + mHostEntry.HostIG.AppData.GetHexDecNumberAsText(slave.ConfiguredNAD) + ")";
            }
            else
            {
                sNode += " (" + Strings.STR_DIAG_DIALOG_NAD + "=" + mHostEntry.HostIG.AppData.GetHexDecNumberAsText(slave.ConfiguredNAD) + ")";
            }

            parentNode.Nodes.Add(sNode);
            parentNode.Nodes[parentNode.Nodes.Count - 1].Tag = slave;
        }

        /// <summary>
        /// Writes the selection into the entry frame's raw settings, or returns false without
        /// changing anything when the current node is neither the broadcast node nor a tagged
        /// slave, such as the root or no selection.
        /// </summary>
        private bool ApplySelection()
        {
            ILINSlaveNode slave = null;

            // Rejects, in order: no selection; an untagged node that is not the broadcast node; a
            // Tag that is not an ILINSlaveNode. The last test also assigns slave, so past here
            // slave is set unless the broadcast node is selected.
            if (mCurrentNode == null || mCurrentNode.Tag == null &&
                !mCurrentNode.Equals(mBroadcastNode) || mCurrentNode.Tag != null && (slave = mCurrentNode.Tag as ILINSlaveNode) == null)
            {
                return false;
            }

            // The broadcast node ignores the command type and writes 127 at the chosen byte index
            // only.
            if (mCurrentNode.Equals(mBroadcastNode))
            {
                // fixed broadcast NAD 
                mHostEntry.Frame.RawSettings.ModifyDatabyteValue(mDatabyteIndexSelection, (byte)127);
            }
            else
            {
                // check rules if these are enforced
                bool disableResponseErrors = !checkBoxOverride.Enabled || checkBoxOverride.Enabled && !checkBoxOverride.Checked;

                // node data in set reconfiguration
                uint initialNAD = 255u;
                uint supplierID = 65535u;
                uint functionID = 65535u;
                uint variant    = 255u;

                // All four values are read for every slave, whichever of them the command below
                // uses.
                slave.GetInitialNAD(ref initialNAD);
                slave.GetSupplierID(ref supplierID);
                slave.GetFunctionID(ref functionID);
                slave.GetVariant(ref variant);

                // manipulate variable portion of raw settings
                RawData rawSettings = mHostEntry.Frame.RawSettings;

                // Every case writes a NAD to byte 0, except ConditionalChangeNAD with index 8,
                // which writes byte 7; beyond that, bytes change only inside the override-guarded
                // blocks.
                switch (mReconfType)
                {
                    case ReconfCommandType.AssignNAD:
                        rawSettings.ModifyDatabyteValue(0, (byte)initialNAD);
                        // The optional bytes are written only when the override box is enabled and
                        // checked; otherwise they keep their current values.
                        if (!disableResponseErrors)
                        {
                            // IDs are split low byte first: a supplier ID of 0x1234 puts 0x34 in
                            // byte 3 and 0x12 in byte 4.
                            rawSettings.ModifyDatabyteValue(3, (byte)(supplierID & 255u));
                            rawSettings.ModifyDatabyteValue(4, (byte)(supplierID >> 8));
                            rawSettings.ModifyDatabyteValue(5, (byte)(functionID & 255u));
                            rawSettings.ModifyDatabyteValue(6, (byte)(functionID >> 8));
                            rawSettings.ModifyDatabyteValue(7, (byte)slave.ConfiguredNAD);
                        }
                        break;

                    case ReconfCommandType.AssignFrameID:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        if (!disableResponseErrors)
                        {
                            rawSettings.ModifyDatabyteValue(3, (byte)(supplierID & 255u));
                            rawSettings.ModifyDatabyteValue(4, (byte)(supplierID >> 8));
                        }
                        break;

                    case ReconfCommandType.ReadByID:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        if (!disableResponseErrors)
                        {
                            rawSettings.ModifyDatabyteValue(4, (byte)(supplierID & 255u));
                            rawSettings.ModifyDatabyteValue(5, (byte)(supplierID >> 8));
                            rawSettings.ModifyDatabyteValue(6, (byte)(functionID & 255u));
                            rawSettings.ModifyDatabyteValue(7, (byte)(functionID >> 8));
                        }
                        break;

                    case ReconfCommandType.ConditionalChangeNAD:
                        // Index 8 sends the NAD to byte 7; any other index writes byte 0.
                        if (mDatabyteIndexSelection == 8)
                        {
                            rawSettings.ModifyDatabyteValue(7, (slave == null) ? (byte)127 : (byte)slave.ConfiguredNAD);
                        }
                        else
                        {
                            rawSettings.ModifyDatabyteValue(0, (slave == null) ? (byte)127 : (byte)slave.ConfiguredNAD);
                        }
                        break;

                    case ReconfCommandType.AssignFrameIDRange:
                    case ReconfCommandType.DataDump:
                    case ReconfCommandType.SaveConfiguration:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        break;

                    // These two address the node by its initial NAD, while the other response
                    // variants use the configured NAD.
                    case ReconfCommandType.AssignNAD_Pos:
                    case ReconfCommandType.AssignNAD_Neg:
                        rawSettings.ModifyDatabyteValue(0, (byte)initialNAD);
                        break;

                    // Fills bytes 3 to 7 with supplier ID, function ID and variant, each ID low
                    // byte first.
                    case ReconfCommandType.ReadByID_0_Pos:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        if (!disableResponseErrors)
                        {
                            rawSettings.ModifyDatabyteValue(3, (byte)(supplierID & 255u));
                            rawSettings.ModifyDatabyteValue(4, (byte)(supplierID >> 8));
                            rawSettings.ModifyDatabyteValue(5, (byte)(functionID & 255u));
                            rawSettings.ModifyDatabyteValue(6, (byte)(functionID >> 8));
                            rawSettings.ModifyDatabyteValue(7, (byte)variant);
                        }
                        break;

                    case ReconfCommandType.ReadByID_1_Pos:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        if (!disableResponseErrors)
                        {
                            // Only byte 7 is set, to 255, when the optional bytes are enabled.
                            rawSettings.ModifyDatabyteValue(7, (byte)255);
                        }
                        break;

                    case ReconfCommandType.ReadByID_16_31_Pos:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        if (!disableResponseErrors)
                        {
                            rawSettings.ModifyDatabyteValue(6, (byte)255);
                            rawSettings.ModifyDatabyteValue(7, (byte)255);
                        }
                        break;

                    case ReconfCommandType.AssignFrameID_Pos:
                    case ReconfCommandType.AssignFrameID_Neg:
                    case ReconfCommandType.AssignFrameIDRange_Pos:
                    case ReconfCommandType.AssignFrameIDRange_Neg:
                    case ReconfCommandType.ConditionalChangeNAD_Pos:
                    case ReconfCommandType.ConditionalChangeNAD_Neg:
                    case ReconfCommandType.DataDump_Pos:
                    case ReconfCommandType.DataDump_Neg:
                    case ReconfCommandType.ReadByID_Neg:
                    case ReconfCommandType.SaveConfiguration_Pos:
                    case ReconfCommandType.SaveConfiguration_Neg:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        break;

                    case ReconfCommandType.TargetedReset:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        break;

                    case ReconfCommandType.TargetedReset_Pos:
                    case ReconfCommandType.TargetedReset_Neg:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        if (!disableResponseErrors)
                        {
                            rawSettings.ModifyDatabyteValue(3, (byte)(supplierID & 255u));
                            rawSettings.ModifyDatabyteValue(4, (byte)(supplierID >> 8));
                            rawSettings.ModifyDatabyteValue(5, (byte)(functionID & 255u));
                            rawSettings.ModifyDatabyteValue(6, (byte)(functionID >> 8));
                            rawSettings.ModifyDatabyteValue(7, (byte)variant);
                        }
                        break;

                    // Unknown command types, which includes every non-reconfiguration grid, get
                    // just the configured NAD in byte 0.
                    case ReconfCommandType.UnknownCommand:
                    default:
                        rawSettings.ModifyDatabyteValue(0, (byte)slave.ConfiguredNAD);
                        break;
                }
            }

            return true;
        }

        private void OnOK()
        {
            // buttonOK has no DialogResult of its own, so whether the dialog closes depends on the
            // value set here.
            if (ApplySelection())
            {
                DialogResult = DialogResult.OK;
                // Invalidated only after the raw settings changed, so the grid redraws the new
                // bytes.
                mDiagGrid.InvalidateData();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            OnOK();
        }

        private void treeViewNAD_DoubleClick(object sender, EventArgs e)
        {
            // Follows the same rule as the button, so double-clicking the root does nothing.
            if (buttonOK.Enabled)
            {
                OnOK();
            }
        }

        private void treeViewNAD_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e == null || e.Node == null)
            {
                return;
            }

            mCurrentNode = e.Node;
            // Mirrors the checks in ApplySelection, so OK is enabled only for selections it will
            // accept.
            buttonOK.Enabled = e.Node.Equals(mBroadcastNode) || e.Node.Tag != null && e.Node.Tag is ILINSlaveNode;
        }

        private void NADSelection_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help request opens this dialog's page through the application data.
            mHostEntry.HostIG.AppData.ShowHelp(OnlineHelpPage.DiagNADSelection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the override box starts checked here and the constructor then sets its
        /// real state.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NADSelection));
            treeViewNAD = new TreeView();
            buttonOK = new Button();
            buttonCancel = new Button();
            checkBoxOverride = new CheckBox();
            SuspendLayout();
            // 
            // treeViewNAD
            // 
            resources.ApplyResources(treeViewNAD, "treeViewNAD");
            treeViewNAD.Name = "treeViewNAD";
            treeViewNAD.DoubleClick += new EventHandler(treeViewNAD_DoubleClick);
            treeViewNAD.AfterSelect += new TreeViewEventHandler(treeViewNAD_AfterSelect);
            // 
            // buttonOK
            // 
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverride
            // 
            resources.ApplyResources(checkBoxOverride, "checkBoxOverride");
            checkBoxOverride.Checked = true;
            checkBoxOverride.CheckState = CheckState.Checked;
            checkBoxOverride.Name = "checkBoxOverride";
            checkBoxOverride.UseVisualStyleBackColor = true;
            // 
            // NADSelection
            // 
            AcceptButton = buttonOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            Controls.Add(checkBoxOverride);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(treeViewNAD);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NADSelection";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Show;
            HelpRequested += new HelpEventHandler(NADSelection_HelpRequested);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
