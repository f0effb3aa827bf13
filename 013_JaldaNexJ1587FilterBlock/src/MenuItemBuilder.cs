using System.Windows.Forms;

namespace JaldaNex.J1587.FilterBlock
{
	/// <summary>
	/// Menu item builder for a seperator
	/// </summary>
	internal class MenuSeparatorBuilder : IMenuItemBuilder
	{
		/// <summary>
		/// Constructs a ToolStripSeparator
		/// </summary>
		/// <returns></returns>
		public ToolStripItem CreateMenuItem ()
		{
			return new ToolStripSeparator ();
		}
	}
	
	/// <summary>
	/// Builds a MenuItem from a command
	/// </summary>
	internal class MenuItemBuilder : IMenuItemBuilder
	{
		private IMenuCommand mCommand;
		
		/// <summary>
		/// Constructs the MenuItemBuilder from the provided command
		/// </summary>
		/// <param name="cmd"></param>
		public MenuItemBuilder (IMenuCommand cmd)
		{
			mCommand = cmd;
		}
		
		/// <summary>
		/// Constructs and initializes a ToolStripMenuItem based on the provided command
		/// </summary>
		/// <returns></returns>
		public ToolStripItem CreateMenuItem ()
		{
			ToolStripMenuItem result = new ToolStripMenuItem ();
			// Click is wired to the command's Execute, so the command receives the menu item as
			// sender.
			result.Click += mCommand.Execute;
			result.Text = mCommand.Name;
			result.Enabled = mCommand.Enabled;
			return result;
		}
	}
	
	/// <summary>
	/// Builds a drop down menu
	/// </summary>
	internal class DropDownMenuItemBuilder : IMenuItemBuilder
	{
		private IMenuCommand mCommand;
		private System.Collections.Generic.List<IMenuCommand> mDropDownCommands;
		
		/// <summary>
		/// Constructs the DropDownMenuItemBuilder from the provided commands
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="dropDowmComnads"></param>
		public DropDownMenuItemBuilder (IMenuCommand cmd, System.Collections.Generic.List<IMenuCommand> dropDowmComnads)
		{
			mCommand = cmd;
			mDropDownCommands = dropDowmComnads;
		}
		
		/// <summary>
		/// Creates and initializes a ToolStripMenuItem from the requested command
		/// </summary>
		/// <returns></returns>
		public ToolStripItem CreateMenuItem ()
		{
			// The parent item gets no Click handler; only the child items run commands.
			ToolStripMenuItem result = new ToolStripMenuItem ();
			result.Text = mCommand.Name;
			result.Enabled = mCommand.Enabled;
	
			foreach (IMenuCommand cmd in mDropDownCommands)
			{
				// Children are always built as plain items, so separators or checked items inside
				// the list lose their special builders.
				MenuItemBuilder builder = new MenuItemBuilder (cmd);
				result.DropDown.Items.Add (builder.CreateMenuItem ());
			}
	
			return result;
		}
	}
	
	/// <summary>
	/// Builds a MenuItem based on whether the menu is checked or not
	/// </summary>
	internal class CheckedMenuItemBuilder : IMenuItemBuilder
	{
		private IMenuCommand mCommand;
		private CheckState mState;
		
		/// <summary>
		/// Constructs the CheckedMenuItemBuilder from the provided arguments
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="state"></param>
		public CheckedMenuItemBuilder (IMenuCommand cmd, CheckState state)
		{
			mCommand = cmd;
			mState = state;
		}
		
		/// <summary>
		/// Constructs a new ToolStripMenuItem and whether it is checked depending on the CheckState
		/// </summary>
		/// <returns></returns>
		public ToolStripItem CreateMenuItem ()
		{
			ToolStripMenuItem result = new ToolStripMenuItem ();
			// CheckOnClick makes the item toggle its own check mark on click, before the command
			// sees the event.
			result.CheckOnClick = true;
			result.CheckState = mState;
			
			// The handler is attached after the state is set, so setting CheckState here does not
			// run the command.
			result.Click += mCommand.Execute;
			result.Text = mCommand.Name;
			result.Enabled = mCommand.Enabled;
			
			return result;
		}
	}
}
