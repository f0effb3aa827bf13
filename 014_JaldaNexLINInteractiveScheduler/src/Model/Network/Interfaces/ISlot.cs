using System;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	using DbLib = Vector.COMdbLib;
	using Vector.CANdb.Interop.LIN;

	/// <summary>
	/// One entry of a schedule table; Type decides what the slot sends.
	/// </summary>
	public interface ISlot : IActivatable, INetworkMember, IIndexable, INodeMember, IDatabaseConnectableObject, IRuntimeConfigurationEntry
	{
		#region Properties

		SlotType Type
		{
			get;
			set;
		}

		/// <summary>
		/// From ILINScheduleTableEntry.Delay
		/// </summary>
		double Delay
		{
			get;
			set;
		}

		/// <summary>
		/// Is derived from PropertyFrameId property:
		/// Will return a valid frame only of this Slot has a valid FrameID property. If id corresponds
		/// with an existing frame, the corresponding frame is returned, otherwise an automatically generated
		/// frame
		/// </summary>
		IFrame Frame
		{
			get;
		}

		/// <summary>
		/// From ILINScheduleTableEntry.ScheduleTable
		/// </summary>
		IScheduleTable ScheduleTable
		{
			get;
		}

		#endregion Properties
	}
}
