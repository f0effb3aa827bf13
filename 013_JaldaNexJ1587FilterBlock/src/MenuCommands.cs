using System.Windows.Forms;
using JaldaNex.BasicTypes;

namespace JaldaNex.J1587.FilterBlock
{
	/// <summary>
	/// Utility class to provide context menu commands
	/// </summary>
	internal static class MenuCommands
	{
		/// <summary>
		/// Adds the provided MenuCommands to the provided ToolStripDropDownButton
		/// </summary>
		/// <param name="commands"></param>
		/// <param name="ownerMenu"></param>
		public static void CreateMenuItems (System.Collections.Generic.List<IMenuCommand> commands, ToolStripDropDownButton ownerMenu)
		{
			// This early return only skips an empty loop; an empty list adds nothing either way.
			if (commands.Count == 0)
			{
				return;
			}
			
			foreach (IMenuCommand command in commands)
			{
				IMenuItemBuilder builder = command.CreateMenuItemBuilder ();
				ToolStripItem menu = builder.CreateMenuItem ();
				// Items are appended to whatever the drop-down already holds, so calling this
				// twice duplicates entries.
				ownerMenu.DropDownItems.Add (menu);
			}
		}

		/// <summary>
		/// Adds the provided MenuCommands to the provided ContextMenuStrip
		/// </summary>
		/// <param name="strip"></param>
		/// <param name="commands"></param>
		public static void InitializeContextMenu (ContextMenuStrip strip, System.Collections.Generic.List<IMenuCommand> commands)
		{
			// Clearing first lets the menu be rebuilt from scratch each time without piling up old
			// items.
			strip.Items.Clear ();
			
			foreach (IMenuCommand command in commands)
			{
				IMenuItemBuilder builder = command.CreateMenuItemBuilder ();
				ToolStripItem menu = builder.CreateMenuItem ();
				strip.Items.Add (menu);
			}
		}
		
		/// <summary>
		/// MenuCommand for a separator
		/// </summary>
		public static IMenuCommand Separator 
		{ 
			get 
			{ 
				// A new instance is returned on every access, so each separator is its own
				// ToolStrip item.
				return new MenuSeparator ();
			} 
		} 
	}
}
