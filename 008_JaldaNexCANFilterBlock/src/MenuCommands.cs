using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// Helper class for creating menu commands
    /// </summary>
    internal static class MenuCommands
    {
        /// <summary>
		/// Creates the menu items.
        /// </summary>
		/// <param name="commands">The commands.</param>
		/// <param name="ownerMenu">The owner menu.</param>
        public static void CreateMenuItems(List<IMenuCommand> commands, ToolStripDropDownButton ownerMenu)
        {
			// Nothing is added when the list is empty; a null list would throw here.
			if (commands.Count <= 0)
			{
				return;
			}

			// Items are appended after any items the drop-down already has; this method never
			// clears them.
			foreach (IMenuCommand mc in commands)
            {
				IMenuItemBuilder builder = mc.CreateMenuItemBuilder();
				ToolStripItem item = builder.CreateMenuItem();
				ownerMenu.DropDownItems.Add(item);
            }
            
        }


		/// <summary>
		/// Initializes the context menu.
		/// </summary>
		/// <param name="strip">The strip.</param>
		/// <param name="commands">The commands.</param>
		public static void InitializeContextMenu(ContextMenuStrip strip, List<IMenuCommand> commands)
		{
			// Existing items are cleared first, so calling this again rebuilds the menu instead of
			// duplicating entries.
			strip.Items.Clear();

			foreach (IMenuCommand mc in commands)
			{
				// Each command picks its own builder, so separators, drop-downs and checked items
				// can be mixed in one list.
				IMenuItemBuilder builder = mc.CreateMenuItemBuilder();
				ToolStripItem item = builder.CreateMenuItem();
				strip.Items.Add(item);
			}
		}

		/// <summary>
		/// Creates a menu separator.
		/// </summary>
		/// <value></value>
		public static IMenuCommand Separator { get { return new MenuSeparator(); } }
    }

	/// <summary>
	/// Builder for a menu seperator.
	/// </summary>
	internal class MenuSeparatorBuilder : IMenuItemBuilder
	{
		#region IMenuItemBuilder Members

		/// <summary>
		/// Creates a <see cref="ToolStripItem"/> instance.
		/// </summary>
		/// <returns>The initialized <see cref="ToolStripItem"/> instance.</returns>
		public ToolStripItem CreateMenuItem()
		{
			return new ToolStripSeparator();
		}
		#endregion IMenuItemBuilder Members
	}

	/// <summary>
	/// The builder for a menu item.
	/// </summary>
	internal class MenuItemBuilder : IMenuItemBuilder
	{
		/// <summary>
		/// The menu command.
		/// </summary>
		private IMenuCommand mCommand;

		/// <summary>
		/// Initializes a new instance of the <see cref="MenuItemBuilder"/> class.
		/// </summary>
		/// <param name="cmd">The cmd.</param>
		public MenuItemBuilder(IMenuCommand cmd)
		{
			mCommand = cmd;
		}

		#region IMenuItemBuilder Members

		/// <summary>
		/// Creates a <see cref="ToolStripItem"/> instance.
		/// </summary>
		/// <returns>The initialized <see cref="ToolStripItem"/> instance.</returns>
		public ToolStripItem CreateMenuItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			// Execute is subscribed as the Click handler, and the caption and enabled state are
			// copied once here, so later changes to the command do not update the item.
			item.Click += mCommand.Execute;
			item.Text = mCommand.Name;
			item.Enabled = mCommand.Enabled;
			return item;
		}
		#endregion IMenuItemBuilder Members
	}

	/// <summary>
	/// The builder for a drop down menu item.
	/// </summary>
	internal class DropDownMenuItemBuilder : IMenuItemBuilder
	{
		/// <summary>
		/// The menu command.
		/// </summary>
		private IMenuCommand mCommand;

		/// <summary>
		/// List of commands.
		/// </summary>
		private List<IMenuCommand> mDropDownCommands;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DropDownMenuItemBuilder"/> class.
		/// </summary>
		/// <param name="cmd">The cmd.</param>
		/// <param name="dropDowmComnads">The drop down commands.</param>
		public DropDownMenuItemBuilder(IMenuCommand cmd, List<IMenuCommand> dropDowmComnads)
		{
			mCommand = cmd;
			mDropDownCommands = dropDowmComnads;
		}

		#region IMenuItemBuilder Members

		/// <summary>
		/// Creates a <see cref="ToolStripItem"/> instance.
		/// </summary>
		/// <returns>The initialized <see cref="ToolStripItem"/> instance.</returns>
		public ToolStripItem CreateMenuItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Text = mCommand.Name;
			item.Enabled = mCommand.Enabled;
			// Sub-commands always get a plain MenuItemBuilder, so separators or checked items in
			// the sub-list are not built through their own builders.
			foreach (IMenuCommand cmd in mDropDownCommands)
			{
				// The parent item has no Click handler; only the sub-items run commands.
				MenuItemBuilder builder = new MenuItemBuilder(cmd);
				item.DropDown.Items.Add(builder.CreateMenuItem() );
			}
			return item;
		}
		#endregion IMenuItemBuilder Members
	}

	/// <summary>
	/// The builder for a checked menu item.
	/// </summary>
	internal class CheckedMenuItemBuilder : IMenuItemBuilder
	{
		/// <summary>
		/// The menu command.
		/// </summary>
		private IMenuCommand mCommand;
		
		/// <summary>
		/// The checked state.
		/// </summary>
		private CheckState mState;

		/// <summary>
		/// Initializes a new instance of the <see cref="CheckedMenuItemBuilder"/> class.
		/// </summary>
		/// <param name="cmd">The cmd.</param>
		/// <param name="state">The state.</param>
		public CheckedMenuItemBuilder(IMenuCommand cmd, CheckState state)
		{
			mCommand = cmd;
			mState = state;
		}

		#region IMenuItemBuilder Members

		/// <summary>
		/// Creates a <see cref="ToolStripItem"/> instance.
		/// </summary>
		/// <returns>The initialized <see cref="ToolStripItem"/> instance.</returns>
		public System.Windows.Forms.ToolStripItem CreateMenuItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			// With CheckOnClick the item toggles its own check mark on every click; mState only
			// sets the starting state.
			item.CheckOnClick = true;
			item.CheckState = mState;
			item.Click += mCommand.Execute;
			item.Text = mCommand.Name;
			item.Enabled = mCommand.Enabled;
			return item;
		}
		#endregion IMenuItemBuilder Members
	}

	/// <summary>
	/// A separator.
	/// </summary>
	internal class MenuSeparator : IMenuCommand, ICommand
	{
		#region IMenuCommand, ICommand Members

		/// <summary>
		/// Gets a value indicating whether this <see cref="ICommand"/> is enabled.
		/// </summary>
		/// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
		public bool Enabled { get { return false; } }

		/// <summary>
		/// Name (Caption) of the command
		/// </summary>
		/// <value></value>
		public string Name { get { return ""; } }

		/// <summary>
		/// Creates a <see cref="IMenuItemBuilder"/> instance.
		/// </summary>
		/// <returns>The initialized <see cref="IMenuItemBuilder"/> instance.</returns>
		public IMenuItemBuilder CreateMenuItemBuilder()
		{
			return new MenuSeparatorBuilder();
		}

		/// <summary>
		/// Executes the selected command.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		public void Execute(object sender, EventArgs e)
		{
		}
		#endregion IMenuCommand, ICommand Members
	}
}
