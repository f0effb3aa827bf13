/*
 * Context menu for a selection of receive nodes offering enable, disable and reset, each passed to
 * the parent view. Enable state is judged from the transmit messages of each node, and the item
 * texts always use the generic wording.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenraRo.NodeSignalPanel
{
    class VContextMenuNode : ContextMenuStrip
    {
        private List<IData> mSelection;
        private IView mParentView = null;

        public VContextMenuNode(List<IData> selection, IView parentView)
        {
            mSelection = selection;
            mParentView = parentView;
            this.Items.Add(GlobalResources.STR_CONTEXT_ENABLE);
            this.Items.Add(GlobalResources.STR_CONTEXT_DISABLE);
            this.Items.Add(GlobalResources.STR_CONTEXT_RESET);

            this.Opening += ContextMenu_Opening;
            this.Items[0].Click += ContextMenu_Enable_Click;
            this.Items[1].Click += ContextMenu_Disable_Click;
            this.Items[2].Click += ContextMenu_Reset_Click;
        }

        /// <summary>
        /// A node counts as enabled when every message from GetTxMessageList is enabled, so a node
        /// with no transmit messages never blocks Disable. The first disabled message in any node
        /// ends the search.
        /// </summary>
        private Boolean IsSelectionEnabled()
        {
            // if the node/mux/msg/sig is not disabled
            foreach (VRxNode node in mSelection)
            {
                foreach (VMessage msg in node.GetTxMessageList())
                {
                    if (!msg.IsEnabled())
                    {
                        return false;
                    }
                }
            }
            // otherwise all are enabled -> command "disable" possible
            return true;
        }

        private void ContextMenu_Opening(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // get measurement state
            Boolean isActive = mParentView.Helper.IsMeasurementStarted();

            // Texts are set again on each opening, whatever the selection size.
            this.Items[0].Text = GlobalResources.STR_ENABLE_UNKNOWN_MESSAGE;
            this.Items[1].Text = GlobalResources.STR_DISABLE_UNKNOWN_MESSAGE;

            // Example: two nodes, one with a disabled transmit message -> Enable on, Disable and
            // Reset off. With all messages enabled -> Enable off, Disable and Reset on. Without a
            // measurement only Reset is offered.
            if (isActive)
            {
                Boolean hasEnabled = !IsSelectionEnabled();
                Boolean hasDisabled = !hasEnabled;
                Boolean hasAllDisabled = hasDisabled;
                this.Items[0].Enabled = hasEnabled;
                this.Items[1].Enabled = hasDisabled;
                this.Items[2].Enabled = hasAllDisabled;
            }
            else
            {
                this.Items[0].Enabled = false;
                this.Items[1].Enabled = false;
                this.Items[2].Enabled = true;
            }
        }

        /// <summary>
        /// All three commands pass the node list itself; the parent view decides what happens to
        /// the nodes' messages.
        /// </summary>
        private void ContextMenu_Enable_Click(Object sender, EventArgs e)
        {
            mParentView.EnableData(mSelection, true);
        }

        private void ContextMenu_Disable_Click(Object sender, EventArgs e)
        {
            mParentView.EnableData(mSelection, false);
        }

        private void ContextMenu_Reset_Click(Object sender, EventArgs e)
        {
            mParentView.ResetData(mSelection);
        }
    }
}
