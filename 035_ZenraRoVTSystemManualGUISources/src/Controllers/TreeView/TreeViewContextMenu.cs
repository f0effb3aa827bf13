/*
 * Context menu with expand-all and collapse-all entries that only raise OnExpandAll or
 * OnCollapseAll and leave the expanding itself to subscribers. The write-only properties and
 * SetAllItemsEnabled switch the two entries on or off.
 */
using System;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView
{
    /// <summary>
    /// Tree view item context menu 
    /// </summary>
    public sealed class TreeViewContextMenu : ContextMenuStrip
    {
        public event EventHandler OnExpandAll;
        public event EventHandler OnCollapseAll;

        private readonly ToolStripItem mItemCollapseAll;
        private readonly ToolStripItem mItemExpandAll;


        /// <summary>
        /// Enables collapse all menu item
        /// </summary>
        public bool EnableCollapseAll
        {
            set { mItemCollapseAll.Enabled = value; }
        }

        /// <summary>
        /// Enables expand all menu item
        /// </summary>
        public bool EnableExpandAll
        {
            set { mItemExpandAll.Enabled = value; }
        }

        /// <summary>
        /// Each entry gets its click handler at creation; the expand entry is added first, so it
        /// appears above collapse.
        /// </summary>
        public TreeViewContextMenu()
        {
            mItemExpandAll = this.Items.Add(Sources.Resources.Strings.NavigatorStrings.CMExpand_Multi, null, ItemClickedExpandAll);
            mItemCollapseAll = this.Items.Add(Sources.Resources.Strings.NavigatorStrings.CMCollapse_Multi, null, ItemClickedCollapseAll);
        }

        private void ItemClickedCollapseAll(object sender, EventArgs e)
        {
            // The null-conditional call means a click with no subscriber does nothing; the sender
            // is the menu, not the clicked item.
            OnCollapseAll?.Invoke(this, new EventArgs());
        }

        private void ItemClickedExpandAll(object sender, EventArgs e)
        {
            OnExpandAll?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Sets both entries at once, like writing the same value to both Enable properties.
        /// </summary>
        public void SetAllItemsEnabled(bool enabled)
        {
            mItemExpandAll.Enabled = enabled;
            mItemCollapseAll.Enabled = enabled;
        }
    }
}
