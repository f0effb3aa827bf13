using System;
using System.Windows.Forms;
using JaldaNex.BasicTypes;

namespace JaldaNex.J1587.FilterBlock
{
	/// <summary>
	/// Menu command use to create a separator between MenuItems
	/// </summary>
	internal class MenuSeparator : IMenuCommand
	{
		#region IMenuCommand implementation
		/// <summary>
		/// Getter for Enabled property
		/// </summary>
		public bool Enabled 
		{ 
			get 
			{ 
				// Always disabled so it is never clickable.
				return false;
			} 
		}
		
		/// <summary>
		/// Getter for Name property
		/// </summary>
		public string Name 
		{ 
			get 
			{ 
				// The name is empty because separator items show no text.
				return "";
			} 
		}
		#endregion //IMenuCommand implementation
		
		#region IMenuItemBuilder implementation
		/// <summary>
		/// Use to create a builder for this class. 
		/// </summary>
		/// <returns></returns>
		public IMenuItemBuilder CreateMenuItemBuilder ()
		{
			// A separator is produced through its own builder instead of MenuItemBuilder, which
			// would create a blank, disabled menu item.
			return new MenuSeparatorBuilder ();
		}
		#endregion //IMenuItemBuilder implementation

		#region ICommand implementation
		/// <summary>
		/// Do nothing, nothing is being run
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void Execute (object sender, EventArgs e)
		{
			//do nothing, nothing is being run
		}
		#endregion //ICommand implementation
	}
}
