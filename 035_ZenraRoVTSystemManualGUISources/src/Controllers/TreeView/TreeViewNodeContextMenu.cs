/*
 * Holds the fixed set of entries shown for tree nodes and turns each click into one of its own
 * events, so listeners subscribe to the menu rather than to single items. For each opening, the
 * owner decides which entries are usable, through the write-only Enable properties or
 * SetAllItemsEnabled. The owner also switches the wording between one node and several. The menu
 * itself keeps no selection state and never decides availability.
 */
using System;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView
{
    /// <summary>
    /// Context menu of the selected tree node(s): copy/paste a channel state, save/apply the start
    /// state, apply the default state, delete the start state, enable/disable, expand/collapse.
    /// Texts are in singular or plural form for one or several selected nodes.
    /// </summary>
    public sealed class TreeViewNodeContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Each event is raised with the menu as sender and empty arguments, whichever item was
        /// clicked; an event with no subscriber is simply skipped.
        /// </summary>
        public event EventHandler OnCopy;
        public event EventHandler OnPaste;
        public event EventHandler OnSave;
        public event EventHandler OnApplyStartState;
        public event EventHandler OnApplyDefaultState;
        public event EventHandler OnDelete;
        public event EventHandler OnEnable;
        public event EventHandler OnDisable;
        public event EventHandler OnExpand;
        public event EventHandler OnCollapse;

        /// <summary>
        /// Kept so that enabled state and text can be changed after construction; the separators
        /// are not kept because they never change.
        /// </summary>
        private readonly ToolStripItem mItemCopy;
        private readonly ToolStripItem mItemPaste;
        private readonly ToolStripItem mItemSave;
        private readonly ToolStripItem mItemApplyStartState;
        private readonly ToolStripItem mItemApplyDefaultState;
        private readonly ToolStripItem mItemDelete;
        private readonly ToolStripItem mItemEnable;
        private readonly ToolStripItem mItemDisable;
        private readonly ToolStripItem mItemExpand;
        private readonly ToolStripItem mItemCollapse;

        /// <summary>
        /// Write-only: each setter reaches exactly one item, so an owner that needs the current
        /// state has to track it itself.
        /// </summary>
        public bool EnableCopy
        {
            set { mItemCopy.Enabled = value; }
        }

        public bool EnablePaste
        {
            set { mItemPaste.Enabled = value; }
        }

        public bool EnableSave
        {
            set { mItemSave.Enabled = value; }
        }

        public bool EnableApplyStartState
        {
            set { mItemApplyStartState.Enabled = value; }
        }

        public bool EnableApplyDefaultState
        {
            set { mItemApplyDefaultState.Enabled = value; }
        }

        public bool EnableDelete
        {
            set { mItemDelete.Enabled = value; }
        }

        public bool EnableEnable
        {
            set { mItemEnable.Enabled = value; }
        }

        public bool EnableDisable
        {
            set { mItemDisable.Enabled = value; }
        }

        public bool EnableExpand
        {
            set { mItemExpand.Enabled = value; }
        }

        public bool EnableCollapse
        {
            set { mItemCollapse.Enabled = value; }
        }

        /// <summary>
        /// The order of the adds is the display order: copy and paste, then the start-state
        /// actions, then enable/disable, then expand/collapse.
        /// </summary>
        public TreeViewNodeContextMenu()
        {
            // Items.Add(text, image, handler) returns the new item. No image is used, and the
            // lambda forwards the click as the menu's own event. Texts start in the single-node
            // form, which matches SetSingleSelectionTexts.
            mItemCopy = Items.Add(NavigatorStrings.CMCopy_Single, null, (s, e) => OnCopy?.Invoke(this, EventArgs.Empty));
            mItemPaste = Items.Add(NavigatorStrings.CMPaste_Single, null, (s, e) => OnPaste?.Invoke(this, EventArgs.Empty));
            // Separators only split the groups visually and are untouched by SetAllItemsEnabled.
            Items.Add(new ToolStripSeparator());
            mItemSave = Items.Add(NavigatorStrings.CMSave_Single, null, (s, e) => OnSave?.Invoke(this, EventArgs.Empty));
            mItemApplyStartState = Items.Add(NavigatorStrings.CMApplyStartState_Single, null, (s, e) => OnApplyStartState?.Invoke(this, EventArgs.Empty));
            mItemApplyDefaultState = Items.Add(NavigatorStrings.CMApplyDefaultState_Single, null, (s, e) => OnApplyDefaultState?.Invoke(this, EventArgs.Empty));
            mItemDelete = Items.Add(NavigatorStrings.CMDelete_Single, null, (s, e) => OnDelete?.Invoke(this, EventArgs.Empty));
            Items.Add(new ToolStripSeparator());
            mItemEnable = Items.Add(NavigatorStrings.CMEnable_Single, null, (s, e) => OnEnable?.Invoke(this, EventArgs.Empty));
            mItemDisable = Items.Add(NavigatorStrings.CMDisable_Single, null, (s, e) => OnDisable?.Invoke(this, EventArgs.Empty));
            Items.Add(new ToolStripSeparator());
            mItemExpand = Items.Add(NavigatorStrings.CMExpand_Single, null, (s, e) => OnExpand?.Invoke(this, EventArgs.Empty));
            mItemCollapse = Items.Add(NavigatorStrings.CMCollapse_Single, null, (s, e) => OnCollapse?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// Enables or disables every entry.
        /// </summary>
        public void SetAllItemsEnabled(bool enabled)
        {
            // Covers all ten entries. A new entry must be added here, in both text methods and in
            // the constructor to keep them in step.
            mItemCopy.Enabled = enabled;
            mItemPaste.Enabled = enabled;
            mItemSave.Enabled = enabled;
            mItemApplyStartState.Enabled = enabled;
            mItemApplyDefaultState.Enabled = enabled;
            mItemDelete.Enabled = enabled;
            mItemEnable.Enabled = enabled;
            mItemDisable.Enabled = enabled;
            mItemExpand.Enabled = enabled;
            mItemCollapse.Enabled = enabled;
        }

        /// <summary>
        /// Texts for one selected node.
        /// </summary>
        public void SetSingleSelectionTexts()
        {
            // Resets every text, so switching back from the multi form needs only this call.
            mItemCopy.Text = NavigatorStrings.CMCopy_Single;
            mItemPaste.Text = NavigatorStrings.CMPaste_Single;
            mItemSave.Text = NavigatorStrings.CMSave_Single;
            mItemApplyStartState.Text = NavigatorStrings.CMApplyStartState_Single;
            mItemApplyDefaultState.Text = NavigatorStrings.CMApplyDefaultState_Single;
            mItemDelete.Text = NavigatorStrings.CMDelete_Single;
            mItemEnable.Text = NavigatorStrings.CMEnable_Single;
            mItemDisable.Text = NavigatorStrings.CMDisable_Single;
            mItemExpand.Text = NavigatorStrings.CMExpand_Single;
            mItemCollapse.Text = NavigatorStrings.CMCollapse_Single;
        }

        /// <summary>
        /// Texts for several selected nodes.
        /// </summary>
        public void SetMultiSelectionTexts()
        {
            // Each entry has its own plural string, and the enabled states are left as they are.
            mItemCopy.Text = NavigatorStrings.CMCopy_Multi;
            mItemPaste.Text = NavigatorStrings.CMPaste_Multi;
            mItemSave.Text = NavigatorStrings.CMSave_Multi;
            mItemApplyStartState.Text = NavigatorStrings.CMApplyStartState_Multi;
            mItemApplyDefaultState.Text = NavigatorStrings.CMApplyDefaultState_Multi;
            mItemDelete.Text = NavigatorStrings.CMDelete_Multi;
            mItemEnable.Text = NavigatorStrings.CMEnable_Multi;
            mItemDisable.Text = NavigatorStrings.CMDisable_Multi;
            mItemExpand.Text = NavigatorStrings.CMExpand_Multi;
            mItemCollapse.Text = NavigatorStrings.CMCollapse_Multi;
        }
    }
}
