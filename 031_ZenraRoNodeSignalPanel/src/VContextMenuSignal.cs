/*
 * Context menu for a selection of signals offering enable, disable and reset, each passed to the
 * parent view with the whole selection. Signals have no enable flag of their own here; the menu
 * judges and labels them by the message that transmits each one. The Opening and Click handlers
 * address items by index 0 to 2, so their add order is fixed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenraRo.NodeSignalPanel
{
    class VContextMenuSignal : ContextMenuStrip
    {
        private List<IData> mSelection;
        private IView mParentView = null;

        public VContextMenuSignal(List<IData> selection, IView parentView)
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
        /// Returns false as soon as one signal's TxMessage is disabled. Several signals of the same
        /// message are checked repeatedly with the same result.
        /// </summary>
        private Boolean IsSelectionEnabled()
        {
            // if the parent message is not disabled
            foreach (VSignal sig in mSelection)
            {
                if (!sig.TxMessage.IsEnabled())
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
            String nameSelectedSignal = (mSelection.Count == 1) ? ((VSignal)mSelection[0]).TxMessage.Name : String.Empty;

            if (isActive)
            {
                // Example: signals from message A (enabled) and message B (disabled) -> Enable on,
                // Disable and Reset off. If both messages are enabled -> Enable off, Disable and
                // Reset on.
                Boolean hasEnabled = !IsSelectionEnabled();
                Boolean hasDisabled = !hasEnabled;
                Boolean hasAllDisabled = hasDisabled;

                this.Items[0].Text = (nameSelectedSignal.Length > 0) ? String.Format(GlobalResources.STR_ENABLE_MESSAGE, nameSelectedSignal) : GlobalResources.STR_ENABLE_UNKNOWN_MESSAGE;
                this.Items[0].Enabled = hasEnabled;
                this.Items[1].Text = (nameSelectedSignal.Length > 0) ? String.Format(GlobalResources.STR_DISABLE_MESSAGE, nameSelectedSignal) : GlobalResources.STR_DISABLE_UNKNOWN_MESSAGE;
                this.Items[1].Enabled = hasDisabled;
                this.Items[2].Enabled = hasAllDisabled;
            }
            else
            {
                // Without a measurement the texts are still set, but only Reset stays usable.
                this.Items[0].Text = (nameSelectedSignal.Length > 0) ? String.Format(GlobalResources.STR_ENABLE_MESSAGE, nameSelectedSignal) : GlobalResources.STR_ENABLE_UNKNOWN_MESSAGE;
                this.Items[0].Enabled = false;
                this.Items[1].Text = (nameSelectedSignal.Length > 0) ? String.Format(GlobalResources.STR_DISABLE_MESSAGE, nameSelectedSignal) : GlobalResources.STR_DISABLE_UNKNOWN_MESSAGE;
                this.Items[1].Enabled = false;
                this.Items[2].Enabled = true;

            }
        }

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
