using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Vector.WinFormsMvvm;
using DataBinding = Vector.WinFormsMvvm.DataBinding;

namespace JaldaNex.OfflineMode.GUI.Helpers.Mvvm
{
    /// <summary>
    /// Handy <see cref="ContextMenuStrip"/> with support for an MVVM pattern via the nuget package
    /// <a href="http://www.nuget.org/packages/Vector.WinFormsMvvm">Vector.WinFormsMvvm</a>.
    /// </summary>
    internal class MvvmContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Gets or sets the context menu items.
        /// </summary>
        public List<ContextMenuItemBase> MenuItems { get; set; }

        /// <summary>
        /// Creates the tool strip menu item.
        /// </summary>
        /// <remarks>
        /// Used in <see cref="OnOpening"/>.
        /// </remarks>
        /// <param name="menuItem">The menu item.</param>
        /// <returns>The <see cref="ToolStripMenuItem"/>.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="menuItem"/> is <see langword="null"/>.</exception>
        private ToolStripMenuItem CreateMenuItem(ContextMenuItemDefinition menuItem)
        {
            if (menuItem == null)
            {
                throw new System.ArgumentNullException(GeneralUtil.GetMemberName(() => menuItem));
            }
            var toolStripMenuItem = new ToolStripMenuItem(menuItem.DisplayName, menuItem.Image);
            DataBinding.BindClickToCommand(toolStripMenuItem, () => menuItem.Command, menuItem.CommandParameter);
            return toolStripMenuItem;
        }

        /// <summary>
        /// Occurs before the context menu is displayed.
        /// </summary>
        /// <param name="e">A <see cref="CancelEventArgs"/> with data for an event.</param>
        protected override void OnOpening(CancelEventArgs e)
        {
            // Items are rebuilt on every opening so show conditions are evaluated against the
            // current state.
            Items.Clear();
            // for sections and items with a show condition that is true
            foreach (var item in MenuItems.Where(item => item.ShowCondition()))
            {
                var section = item as ContextMenuSection;
                if (section != null) // sections
                {
                    // for items of this section with a show condition that is true
                    foreach (var sectionItem in section.ContextMenuItems.Where(i => i.ShowCondition()))
                    {
                        Items.Add(CreateMenuItem(sectionItem));
                    }
                }
                else if (item is ContextMenuItemDefinition) // items without a section
                {
                    var sectionItem = (ContextMenuItemDefinition) item;
                    Items.Add(CreateMenuItem(sectionItem));
                }
                Items.Add(new ToolStripSeparator());
            }
            // remove unused ToolStripSeparators
            if (Items.Count > 0)
            {
                // Trailing separators, including one after a section whose items were all hidden,
                // are removed so the menu never ends with a line.
                while (Items.Count > 0 && Items[Items.Count - 1] is ToolStripSeparator)
                {
                    Items.RemoveAt(Items.Count - 1);
                }
                // Opening is only forced when at least one item remains; an empty menu keeps the
                // default cancel state.
                e.Cancel = false;
            }
            base.OnOpening(e);
        }

        /// <summary>
        /// Occurs when the context menu closes.
        /// </summary>
        /// <param name="e">A <see cref="ToolStripDropDownClosingEventArgs"/> with data for an event.</param>
        protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
        {
            // Clearing on close drops the created items so their command bindings do not outlive
            // one opening.
            Items.Clear();
            base.OnClosing(e);
        }
    }
}
