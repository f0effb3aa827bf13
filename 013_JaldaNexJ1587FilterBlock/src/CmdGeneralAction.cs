/*
 * Menu command with a caller-given name that invokes its delegate with a null argument when
 * executed. Unlike the other commands, its Enabled flag can be changed after construction and
 * starts out true.
 */
using System;
using System.Windows.Forms;
using JaldaNex;
using Vector.CommonUtilities;

namespace JaldaNex.J1587.FilterBlock
{
	internal class CmdGeneralAction : IMenuCommand
	{
		private Action<object> ActionDelegate;

		private string mName;

		private bool mEnabled;

		public CmdGeneralAction(string name, Action<object> actionDelegate)
		{
			ActionDelegate = actionDelegate;
			mName = name;
			mEnabled = true;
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
			return new MenuItemBuilder(this);
		}

		public void Execute(object sender, EventArgs e)
		{
			if (ActionDelegate != null)
			{
				// The argument is always null, so delegates passed here must not rely on it.
				ActionDelegate.Invoke(null);
			}
		}

		public Boolean Enabled
		{
			get
			{
				return mEnabled;
			}
			set
			{
				mEnabled = value;
			}
		}
		#endregion

	}
}
