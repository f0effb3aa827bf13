/*
 * View settings: the command manager and the hexadecimal display flag, with change notification.
 */
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.View.Settings
{
	public interface IViewSettings : INotifyPropertyChanged
	{
		#region Properties

		IInteractiveCommandManager CommandManager
		{
			get;
		}

		/// <summary>
		/// Read-only here; changes arrive through PropertyChanged.
		/// </summary>
		bool HexadecimalNumberDisplay
		{
			get;
		}

		#endregion
	}
}
