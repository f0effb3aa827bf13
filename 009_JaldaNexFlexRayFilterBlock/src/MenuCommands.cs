/*
 * Turns lists of menu commands into tool strip items: each command supplies a builder, and the
 * builder creates the concrete ToolStripItem. Plain items, check items and separators each have a
 * builder, and every click is routed to the command's Execute. MainControl clears its drop-downs
 * before calling CreateMenuItems, whereas InitializeContextMenu clears the strip itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// Builds tool strip menus from menu commands.
    /// </summary>
    internal static class MenuCommands
    {
        /// <summary>
        /// Appends to the drop-down without clearing it, so callers that rebuild a menu must clear
        /// it first; an empty list adds nothing.
        /// </summary>
        public static void CreateMenuItems(List<IMenuCommand> commands, ToolStripDropDownButton ownerMenu)
        {
            if (commands.Count == 0) {
                return;
            }
            foreach (IMenuCommand command in commands) {
                IMenuItemBuilder builder = command.CreateMenuItemBuilder();
                ToolStripItem item = builder.CreateMenuItem();
                ownerMenu.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Replaces all items of the context menu with freshly built ones in command order.
        /// </summary>
        public static void InitializeContextMenu(ContextMenuStrip strip, List<IMenuCommand> commands)
        {
            strip.Items.Clear();
            foreach (IMenuCommand command in commands) {
                IMenuItemBuilder builder = command.CreateMenuItemBuilder();
                ToolStripItem item = builder.CreateMenuItem();
                strip.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns a new separator command on each read, so one list can hold several separators.
        /// </summary>
        public static IMenuCommand Separator
        {
            get {
                return new MenuSeparator();
            }
        }
    }

    internal class MenuSeparatorBuilder : IMenuItemBuilder
    {
        public ToolStripItem CreateMenuItem()
        {
            return new ToolStripSeparator();
        }
    }

    internal class MenuItemBuilder : IMenuItemBuilder
    {
        private IMenuCommand mCommand;

        public MenuItemBuilder(IMenuCommand cmd)
        {
            mCommand = cmd;
        }

        /// <summary>
        /// Name and Enabled are copied once when the item is built, so a menu shows a command's
        /// current state only when it is rebuilt.
        /// </summary>
        public ToolStripItem CreateMenuItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Click += new EventHandler(mCommand.Execute);
            item.Text = mCommand.Name;
            item.Enabled = mCommand.Enabled;
            return item;
        }
    }

    internal class CheckedMenuItemBuilder : IMenuItemBuilder
    {
        private IMenuCommand mCommand;
        private CheckState mState;

        public CheckedMenuItemBuilder(IMenuCommand cmd, CheckState state)
        {
            mCommand = cmd;
            mState = state;
        }

        /// <summary>
        /// CheckOnClick flips the check before Click reaches Execute, so the command sees the
        /// toggled state.
        /// </summary>
        public ToolStripItem CreateMenuItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.CheckOnClick = true;
            item.CheckState = mState;
            item.Click += new EventHandler(mCommand.Execute);
            item.Text = mCommand.Name;
            item.Enabled = mCommand.Enabled;
            return item;
        }
    }

    /// <summary>
    /// Separator command with an empty name and a no-op Execute; its builder yields a
    /// ToolStripSeparator.
    /// </summary>
    internal class MenuSeparator : CmdMenuBase
    {
        public override string Name
        {
            get {
                return "";
            }
        }

        public override IMenuItemBuilder CreateMenuItemBuilder()
        {
            return new MenuSeparatorBuilder();
        }

        public override void Execute(object sender, EventArgs e)
        {
        }
    }
}
