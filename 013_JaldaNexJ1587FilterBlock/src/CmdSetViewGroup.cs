/*
 * Menu command for one view group: it shows as a checked item when the current group index equals
 * its own index and, when executed, passes its own index to the delegate. For example, with
 * current index 0 and group index 2 the item is unchecked, and Execute sends 2.
 */
using System;
using System.Windows.Forms;
using JaldaNex;
using Vector.CommonUtilities;

namespace JaldaNex.J1587.FilterBlock
{
	internal class CmdSetViewGroup : IMenuCommand
	{
		private Action<object> ActionDelegate;

		/// <summary>
		/// Compared with mIndex only when the menu item is built, so the owner must update
		/// CurrentGroupIndex for the check mark to move.
		/// </summary>
		private int mCurrentIndex;

		private int mIndex;

		private string mName;

		public int CurrentGroupIndex
		{
			get
			{
				return mCurrentIndex;
			}
			set
			{
				mCurrentIndex = value;
			}
		}

		public CmdSetViewGroup(Action<object> actionDelegate, int initialGroupIndex, int groupIndex, string name)
		{
			ActionDelegate = actionDelegate;
			CurrentGroupIndex = initialGroupIndex;
			mIndex = groupIndex;
			mName = name;
		}

		#region IMenuCommand Members
		public string Name
		{
			get
			{
				return mName;
			}
		}

		public IMenuItemBuilder CreateMenuItemBuilder()
		{
			return new CheckedMenuItemBuilder(this, (CurrentGroupIndex == mIndex) ? CheckState.Checked : CheckState.Unchecked);
		}

		public void Execute(object sender, EventArgs e)
		{
			if (ActionDelegate != null)
			{
				// mIndex is boxed as an int; Execute does not change CurrentGroupIndex itself.
				ActionDelegate.Invoke(mIndex);
			}
		}

		public Boolean Enabled
		{
			get
			{
				return true;
			}
		}
		#endregion

	}
}
