/*
 * Context menu for a selection of messages with four commands: enable, disable, reset and update,
 * each passed to the parent view with the whole selection. Item states are recomputed on every
 * opening from the measurement state and from whether all selected messages are enabled. Handlers
 * and Opening address the items by index 0 to 3, so their add order is fixed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenraRo.NodeSignalPanel
{
    class VContextMenuMessage : ContextMenuStrip
    {
        private List<IData> mSelection;
        private IView mParentView = null;

        public VContextMenuMessage(List<IData> selection, IView parentView)
        {
            mSelection = selection;
            mParentView = parentView;
            this.Items.Add(GlobalResources.STR_CONTEXT_ENABLE);
            this.Items.Add(GlobalResources.STR_CONTEXT_DISABLE);
            this.Items.Add(GlobalResources.STR_CONTEXT_RESET);
            this.Items.Add(GlobalResources.STR_CONTEXT_UPDATE);

            this.Opening += ContextMenu_Opening;
            this.Items[0].Click += ContextMenu_Enable_Click;
            this.Items[1].Click += ContextMenu_Disable_Click;
            this.Items[2].Click += ContextMenu_Reset_Click;
            this.Items[3].Click += ContextMenu_Update_Click;
        }

        /// <summary>
        /// Returns false at the first disabled message, and an empty selection counts as all
        /// enabled. The cast in foreach requires every element to be a VMessage.
        /// </summary>
        private Boolean IsSelectionEnabled()
        {
            // if the node/mux/msg/sig is not disabled
            foreach (VMessage msg in mSelection)
            {
                if (!msg.IsEnabled())
                {
                    return false;
                }
            }
            // otherwise all are enabled -> command "disable" possible
            return true;
        }

        private void ContextMenu_Opening(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // get measurement state
            Boolean isActive = mParentView.Helper.IsMeasurementStarted();
            // name of the message if there exists only one selection
            String nameSelectedSignal = (mSelection.Count == 1) ? ((VMessage)mSelection[0]).Name : String.Empty;

            if (isActive)
            {
                // Worked case: three messages with one disabled -> IsSelectionEnabled is false ->
                // Enable is on, and Disable, Reset and Update are off. With all three enabled it
                // is the other way round. Reset and Update always follow Disable.
                Boolean hasEnabled = !IsSelectionEnabled();
                Boolean hasDisabled = !hasEnabled;
                Boolean hasAllDisabled = hasDisabled;
                Boolean hasVisible = hasDisabled;
                
                this.Items[0].Text = (nameSelectedSignal.Length > 0) ? String.Format(GlobalResources.STR_ENABLE_MESSAGE, nameSelectedSignal) : GlobalResources.STR_ENABLE_UNKNOWN_MESSAGE;
                this.Items[0].Enabled = hasEnabled;
                this.Items[1].Text = (nameSelectedSignal.Length > 0) ? String.Format(GlobalResources.STR_DISABLE_MESSAGE, nameSelectedSignal) : GlobalResources.STR_DISABLE_UNKNOWN_MESSAGE;
                this.Items[1].Enabled = hasDisabled;
                this.Items[2].Enabled = hasAllDisabled;
                this.Items[3].Enabled = hasVisible;
            }
            else
                {
                // While no measurement runs, only Reset is available; Enable, Disable and Update
                // stay off.
                this.Items[0].Text = (nameSelectedSignal.Length > 0) ? String.Format(GlobalResources.STR_ENABLE_MESSAGE, nameSelectedSignal) : GlobalResources.STR_ENABLE_UNKNOWN_MESSAGE;
                this.Items[0].Enabled = false;
                this.Items[1].Text = (nameSelectedSignal.Length > 0) ? String.Format(GlobalResources.STR_DISABLE_MESSAGE, nameSelectedSignal) : GlobalResources.STR_DISABLE_UNKNOWN_MESSAGE;
                this.Items[1].Enabled = false;
                this.Items[2].Enabled = true;
                this.Items[3].Enabled = false;
                }
         }

        /// <summary>
        /// The selection captured at construction is passed on, so a menu instance acts on the rows
        /// selected when it was built.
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

        private void ContextMenu_Update_Click(Object sender, EventArgs e)
        {
            mParentView.UpdateData(mSelection);
        }
    }
}
