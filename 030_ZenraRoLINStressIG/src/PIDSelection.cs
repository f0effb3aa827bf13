/*
 * Lets the user pick the PID byte written into an assign-frame-ID or assign-frame-ID-range
 * diagnostic frame bound to a DiagnosticDataGrid. The constructor reads the command type from the
 * grid. FillTreeView then builds a one-level tree whose child nodes each carry a candidate byte in
 * their Tag. These are fixed special values plus, when the grid knows a frame for the addressed
 * message ID, the PID derived from that frame's ID. Selecting a tagged node enables OK; OK or a
 * double-click then writes that byte through ApplySelection and calls InvalidateData on the grid.
 */
using System;
using System.Windows.Forms;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    /// Form that allows the selection of the PID.
    /// </summary>
    internal partial class PIDSelection : Form
    {
        /// <summary>
        /// indexPosition picks which slot of a range command is edited. It offsets both the message
        /// ID that is looked up and the byte that is written.
        /// </summary>
        public PIDSelection(DiagnosticDataGrid diagGrid, int indexPosition)
        {
            // this calls generated InitializeComponent
            InitializeComponent();

            // user must provides its grid
            mDiagGrid = diagGrid;
            mHostEntry = diagGrid.Tag as StressEntryData;

            mIndexPosition = indexPosition;

            if (mHostEntry == null)
            {
                throw new System.ApplicationException("Inconsistent state. Entry data is obligatory");
            }

            Icon = ResourcesIG.IconWindow;

            mReconfType = mDiagGrid.GetReconfCommandType();

            FillTreeView();

            // Stays disabled until treeViewPID_AfterSelect sees a node with a Tag, so the untagged
            // root can never be applied.
            buttonOK.Enabled = false;
        }

        private void FillTreeView()
        {
            treeViewPID.ImageList = new System.Windows.Forms.ImageList();
            treeViewPID.ImageList.Images.Add(ZenraRo.LIN.StressIG.ResourcesIG.IconFrameMsg);
            ApplicationData appData = mHostEntry.HostIG.AppData;
            RawData raw = mHostEntry.Frame.RawSettings;
            treeViewPID.Nodes.Add(Strings.STR_DIAG_DIALOG_PID_VALUES);
            // Children are later addressed by position (Nodes[0], Nodes[1], Nodes[2]), so the add
            // order below fixes which Tag lands on which node.
            TreeNode root = treeViewPID.Nodes[0];

            if (mReconfType == ReconfCommandType.AssignFrameID)
            {
                root.Nodes.Add(Strings.STR_DIAG_DIALOG_UNASSIGN + " ("
                    + appData.GetHexDecNumberAsText(0x40) + ")");
                root.Nodes[0].Tag = (byte)0x40;

                // get frame name by message id
                ushort msgId = DiagnosticDataGrid.Bytes2Short(raw.DataBytes[5], raw.DataBytes[6]);
                // The message ID comes from data bytes 5 and 6. An empty frame name means no frame
                // was found, and then only the unassign choice is offered.
                byte frameId = 0;
                string frameName = mDiagGrid.GetFrameNameForMsgID(msgId, out frameId);

                if (frameName != "")
                {
                    byte pid = HeaderData.FrameId2PID(frameId);

                    root.Nodes.Add(Strings.STR_DIAG_DIALOG_VALID_PID + " ("
                        + appData.GetHexDecNumberAsText(pid) + ")");
                    root.Nodes[1].Tag = pid;
                }
            }
            else if (mReconfType == ReconfCommandType.AssignFrameIDRange)
            {
                root.Nodes.Add(Strings.STR_DIAG_DIALOG_UNASSIGN + " ("
                    + appData.GetHexDecNumberAsText(0) + ")");
                root.Nodes[0].Tag = (byte)0;

                root.Nodes.Add(Strings.STR_DIAG_DIALOG_IGNORE_PID + " ("
                    + appData.GetHexDecNumberAsText(255) + ")");
                root.Nodes[1].Tag = (byte)255;

                byte startMsgId = raw.DataBytes[3];
                // The slot's message ID is the start ID in byte 3 plus the slot index, e.g. start
                // 0x10 and index 2 look up 0x12.
                ushort msgId = (ushort)(startMsgId + (ushort)mIndexPosition);
                byte frameId = 0;
                string frameName = mDiagGrid.GetFrameNameForMsgID(msgId, out frameId);

                if (frameName != "")
                {
                    byte pid = HeaderData.FrameId2PID(frameId);

                    root.Nodes.Add(Strings.STR_DIAG_DIALOG_VALID_PID + " ("
                        + appData.GetHexDecNumberAsText(pid) + ")");
                    root.Nodes[2].Tag = pid;
                }
            }

            // For any other command type only the root is added, so no node carries a Tag and OK
            // stays disabled.
            treeViewPID.ExpandAll();
        }

        private bool ApplySelection()
        {
            // Nothing is written when no node is current or when the current node is the untagged
            // root.
            if (mCurrentNode == null || mCurrentNode.Tag == null)
            {
                return false;
            }

            RawData raw = mHostEntry.Frame.RawSettings;
            // Unboxing to byte works because every Tag set in FillTreeView is a byte.
            byte selectedPid = (byte)mCurrentNode.Tag;

            if (mReconfType == ReconfCommandType.AssignFrameID)
            {
                raw.ModifyDatabyteValue(7, selectedPid);
            }
            else if (mReconfType == ReconfCommandType.AssignFrameIDRange)
            {
                // Range commands keep one PID per slot starting at byte 4, so slot 0 writes byte 4
                // and slot 3 writes byte 7.
                raw.ModifyDatabyteValue(4 + mIndexPosition, selectedPid);
            }

            return true;
        }

        private void OnOK()
        {
            if (ApplySelection())
            {
                DialogResult = DialogResult.OK;
                mDiagGrid.InvalidateData();
            }
            else
            {
                DialogResult = DialogResult.None;
                return;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            OnOK();
        }

        private void treeViewPID_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts as OK only when the current node is tagged; on the root it does
            // nothing here.
            if (buttonOK.Enabled == true)
            {
                OnOK();
            }
        }

        private void treeViewPID_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e == null || e.Node == null)
            {
                return;
            }

            mCurrentNode = e.Node;

            // Only child nodes have a Tag, so only they enable OK.
            buttonOK.Enabled = (e.Node.Tag != null);
        }

        private void PIDSelection_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mHostEntry.HostIG.AppData.ShowHelp(OnlineHelpPage.DiagPIDSelection);
        }

        private DiagnosticDataGrid mDiagGrid;
        private StressEntryData mHostEntry;
        private TreeNode mCurrentNode = null;
        private int mIndexPosition = 0;
        /// <summary>
        /// Stays UnknownCommand until the constructor reads the grid's command type; only the two
        /// assign types produce selectable nodes.
        /// </summary>
        private ReconfCommandType mReconfType = ReconfCommandType.UnknownCommand;
    }
}
