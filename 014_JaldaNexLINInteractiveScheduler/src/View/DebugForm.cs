using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.LIN.InteractiveScheduler.Model;
using JaldaNex.LIN.InteractiveScheduler.Model.Network;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.View
{
    internal partial class DebugForm : Form
    {
        /// <summary>
        /// Shared model the form edits directly. Only the networks list is bound from it; every
        /// other list hangs off the current selection.
        /// </summary>
        private readonly InteractiveSchedulerDataModel mDataModel;

        private INetwork mSelectedNetwork;
        private INode mSelectedNode;
        private IScheduleTable mSelectedScheduleTable;
        private ISlot mSelectedSlot;
        private IFrame mSelectedFrame;

        /// <summary>
        /// Parameterless constructor: mDataModel stays null, no binding is set up, and the buttons
        /// keep their designer defaults.
        /// </summary>
        public DebugForm ( )
        {
            InitializeComponent();
        }

        /// <summary>
        /// a contructor
        /// </summary>
        /// <param name="dataModel"></param>
        public DebugForm ( InteractiveSchedulerDataModel dataModel )
        {
            // initialize members
            this.mDataModel        = dataModel;

            // initialize the form
            InitializeComponent();
            // Buttons that need a selected network, node, table, slot or frame start disabled. The
            // Select* methods turn them on as the combo selections arrive.
            btnRemoveNetwork.Enabled    = false;
            btnAddTable.Enabled         = false;
            btnRemoveTable.Enabled      = false;
            btnAddSlot.Enabled          = false;
            btnRemoveSlot.Enabled       = false;
            btnAddFrame.Enabled         = false;
            btnRemoveFrame.Enabled      = false;

            // Every bound item is shown by its Name property, so each model type bound here has to
            // expose Name.
            cbNetworks.DisplayMember = "Name";
            cbNodes.DisplayMember = "Name";
            cbScheduleTables.DisplayMember = "Name";
            cbSlots.DisplayMember = "Name";
            cbFrames.DisplayMember = "Name";

            // Set up the data binding
            mNetworksBinding.DataSource = mDataModel.Networks;
        }

        /// <summary>
        /// dispose the form
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose ( bool disposing )
        {
            // Managed teardown only. The networks combo is detached from its binding before the
            // base disposes the controls.
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }

                // Release the bindings
                cbNetworks.DataSource           = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// select the network
        /// </summary>
        /// <param name="network"></param>
        private void SelectNetwork ( INetwork network )
        {
            // Choosing a network, or clearing it with null, resets the node and table levels.
            // Their remove buttons stay off until the child combos report a selection again.
            btnRemoveNetwork.Enabled        = (network != null);
            btnAddNode.Enabled              = (network != null);
            btnRemoveNode.Enabled           = false;
            btnAddTable.Enabled             = (network != null);
            btnRemoveTable.Enabled          = false;

            mSelectedNetwork                = network;
            // Rebinding replaces the node and table lists with the new network's collections. With
            // null, both lists empty out.
            mNodesBinding.DataSource        = mSelectedNetwork == null ? null : mSelectedNetwork.Nodes;
            mTablesBinding.DataSource       = mSelectedNetwork == null ? null : mSelectedNetwork.ScheduleTables;
        }

        /// <summary>
        /// select the node
        /// </summary>
        /// <param name="node"></param>
        private void SelectNode ( INode node )
        {
            // Same cascade one level down: frames follow the selected node.
            btnRemoveNode.Enabled           = (node != null);
            btnAddFrame.Enabled             = (node != null);
            btnRemoveFrame.Enabled          = false;

            mSelectedNode                   = node;
            mFramesBinding.DataSource       = mSelectedNode == null ? null : mSelectedNode.Frames;
        }

        /// <summary>
        /// select the schedule table
        /// </summary>
        /// <param name="scheduleTable"></param>
        private void SelectScheduleTable ( IScheduleTable scheduleTable )
        {
            // Slots follow the selected table. A null table empties the slot list.
            btnRemoveTable.Enabled          = (scheduleTable != null);
            btnAddSlot.Enabled              = (scheduleTable != null);
            btnRemoveSlot.Enabled           = false;

            mSelectedScheduleTable          = scheduleTable;
            mSlotsBinding.DataSource        = mSelectedScheduleTable == null ? null : mSelectedScheduleTable.Slots;
        }

        /// <summary>
        /// select the slot
        /// </summary>
        /// <param name="slot"></param>
        private void SelectSlot ( ISlot slot )
        {
            btnRemoveSlot.Enabled       = (slot != null);

            mSelectedSlot               = slot;
        }

        /// <summary>
        /// select the frame
        /// </summary>
        /// <param name="frame"></param>
        private void SelectFrame ( IFrame frame )
        {
            btnRemoveFrame.Enabled  = (frame != null);

            mSelectedFrame          = frame;
        }

        /// <summary>
        /// cancel closing if the user tries to close the from
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DebugForm_FormClosing ( object sender, FormClosingEventArgs e )
        {
            // When the user closes the window it is hidden instead, so the same instance and its
            // bindings can be shown again. Other close reasons, such as application exit, still
            // close it.
            if ( e.CloseReason == CloseReason.UserClosing )
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// add a new network
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddNetwork_Click ( object sender, EventArgs e )
        {
            // The name comes from the current count. With 2 networks the new one is "Network_3".
            // After a removal a name can repeat: remove Network_1 from three, and the next one is
            // again "Network_3".
            NetworkDataModel newNetwork = new NetworkDataModel
            {
                Name = string.Format("Network_{0}", mDataModel.Networks.Count + 1)
            };
            mDataModel.Networks.Add(newNetwork);
        }

        /// <summary>
        /// remove a network
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveNetwork_Click ( object sender, EventArgs e )
        {
            if ( mSelectedNetwork != null )
            {
                // The selection is captured first because removing from the bound list can move
                // the combo selection and overwrite mSelectedNetwork. Dispose runs only after the
                // item is out of the list.
                INetwork remove = mSelectedNetwork;
                mDataModel.Networks.Remove(remove);
                remove.Dispose();
            }
        }

        /// <summary>
        /// a new network has been selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbNetworks_SelectedValueChanged ( object sender, EventArgs e )
        {
            SelectNetwork(cbNetworks.SelectedValue as INetwork);
        }

        /// <summary>
        /// add a node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddNode_Click ( object sender, EventArgs e )
        {
            // get the network
            if ( mSelectedNetwork != null )
            {
                // Only the first node added while no master exists becomes a MasterNodeDataModel.
                // If the master is removed, the next added node becomes master.
                NodeDataModel newNode = mSelectedNetwork.Nodes.Any(n => n.IsMasterNode)
                    ? new NodeDataModel()
                    : new MasterNodeDataModel();

                // Count is taken before Add, so 0 nodes gives "Node_1".
                newNode.Name = string.Format("Node_{0}", mSelectedNetwork.Nodes.Count + 1);
                mSelectedNetwork.Nodes.Add(newNode);
            }
        }

        /// <summary>
        /// remove a node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveNode_Click ( object sender, EventArgs e )
        {
            // get the network and the node
            if ( mSelectedNode != null && mSelectedNetwork != null )
            {
                // Same capture-remove-dispose order as for networks. The combo may reselect during
                // Remove.
                INode remove = mSelectedNode;
                mSelectedNetwork.Nodes.Remove(remove);
                remove.Dispose();
            }
        }

        /// <summary>
        /// a new node has been selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbNodes_SelectedValueChanged ( object sender, EventArgs e )
        {
            SelectNode(cbNodes.SelectedValue as INode);
        }

        /// <summary>
        /// add a schedule table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTable_Click ( object sender, EventArgs e )
        {
            // get the network
            if ( mSelectedNetwork != null )
            {
                // Named from the table count before adding, e.g. 1 table gives "Table_2".
                ScheduleTableDataModel scheduleTable = new ScheduleTableDataModel
                {
                    Name = string.Format("Table_{0}", mSelectedNetwork.ScheduleTables.Count + 1)
                };
                mSelectedNetwork.ScheduleTables.Add(scheduleTable);
            }
        }

        /// <summary>
        /// remove a schedule table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveTable_Click ( object sender, EventArgs e )
        {
            // get the network and the table
            if ( mSelectedScheduleTable != null && mSelectedNetwork != null )
            {
                // Captured before removal so that reselection triggered by the list change cannot
                // swap the target.
                IScheduleTable remove = mSelectedScheduleTable;
                mSelectedNetwork.ScheduleTables.Remove(remove);
                remove.Dispose();
            }
        }

        /// <summary>
        /// a new schedule table has been selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbScheduleTables_SelectedValueChanged ( object sender, EventArgs e )
        {
            SelectScheduleTable(cbScheduleTables.SelectedValue as IScheduleTable);
        }

        /// <summary>
        /// add a slot to the current table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSlot_Click ( object sender, EventArgs e )
        {
            // get the schedule table
            if ( mSelectedScheduleTable != null )
            {
                // The nested initializer assigns into the existing Frame object. The SlotDataModel
                // constructor must already create Frame, or this throws a NullReferenceException.
                // The slot's visible name is its frame's name.
                SlotDataModel newSlot = new SlotDataModel
                {
                    Frame = { Name = string.Format("Slot_{0}", mSelectedScheduleTable.Slots.Count + 1) }
                };
                mSelectedScheduleTable.Slots.Add(newSlot);
            }
        }

        /// <summary>
        /// remove a slot from the current table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveSlot_Click ( object sender, EventArgs e )
        {
            // get the schedule table and the slot
            if ( mSelectedScheduleTable != null && mSelectedSlot != null )
            {
                // Captured before removal, then disposed once it is out of the table.
                ISlot remove = mSelectedSlot;
                mSelectedScheduleTable.Slots.Remove(remove);
                remove.Dispose();
            }
        }

        /// <summary>
        /// a slot has been selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbSlots_SelectedValueChanged ( object sender, EventArgs e )
        {
            // get the selected slot
            SelectSlot(cbSlots.SelectedValue as ISlot);
        }

        /// <summary>
        /// add a frame to the selected node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddFrame_Click ( object sender, EventArgs e )
        {
            if ( mSelectedNode != null )
            {
                // Named from the node's frame count before adding: 3 frames gives "Frame_4".
                FrameDataModel newFrame = new FrameDataModel();
                newFrame.Name = string.Format("Frame_{0}", mSelectedNode.Frames.Count + 1);
                mSelectedNode.Frames.Add(newFrame);
            }
        }

        /// <summary>
        /// remove a frame from the selected node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveFrame_Click ( object sender, EventArgs e )
        {
            if ( mSelectedNode != null && mSelectedFrame != null )
            {
                // Captured before Remove because the frames combo may reselect and overwrite
                // mSelectedFrame.
                IFrame remove = mSelectedFrame;
                mSelectedNode.Frames.Remove(remove);
                remove.Dispose();
            }
        }

        /// <summary>
        /// a frame has been selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFrames_SelectedValueChanged ( object sender, EventArgs e )
        {
            SelectFrame(cbFrames.SelectedValue as IFrame);
        }
    }
}
