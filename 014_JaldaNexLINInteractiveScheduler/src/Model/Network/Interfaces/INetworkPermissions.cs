/*
 * Disposable view of what a network currently allows, with an event raised when these permissions
 * change. All three capability flags are read-only.
 */
using System;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
    using Vector.CANdb.Interop.LIN;

    public interface INetworkPermissions : IDisposable
	{
		/// <summary>
		/// Subscribers should re-read the flags after this event fires.
		/// </summary>
		event EventHandler PermissionsChanged;

		#region Properties

		bool CanControlScheduler
		{
			get;
		}

		bool CanSwitchMasterMode
		{
			get;
		}

		bool CanSendHeader
		{
			get;
		}
		#endregion Properties
	}

}
