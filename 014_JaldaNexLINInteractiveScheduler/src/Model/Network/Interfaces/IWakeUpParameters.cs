/*
 * Wake-up settings of a network: length, retransmission count and retransmission delay, which can
 * be validated.
 */
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	using DbLib = Vector.COMdbLib;
    using Vector.CANdb.Interop.LIN;

    /// <summary>
    /// Length and delay are ushort and the count is a byte, so each has a fixed upper bound.
    /// </summary>
    public interface IWakeUpParameters : IPropertyList, INetworkMember, IValidatable
	{
		#region Properties

		/// <summary>
		/// From ILINBus.WakeupParameters
		/// </summary>
		ushort Length { get; set; }

		/// <summary>
		/// From ILINBus.WakeupParameters
		/// </summary>
		byte RetransmissionCount { get; set; }
		/// <summary>
		/// From ILINBus.WakeupParameters
		/// </summary>
		ushort RetransmissionDelay { get; set; }
		#endregion Properties

		#region Methods

		/// <summary>
		/// Restores the defaults for the given ProtocolVersion, so results can differ between
		/// versions.
		/// </summary>
		void SetToDefaultParameters(ProtocolVersion version);

		#endregion
	}
}
