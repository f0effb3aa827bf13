using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// One frame in the model; it belongs to a network and a node and provides its own payload.
	/// </summary>
	public interface IFrame : INameable, INetworkMember, IActivatable, INodeMember, IDatabaseConnectableObject, IPayloadProvider
	{
		#region Properties

		/// <summary>
		/// From ILINFrame.ID
		/// </summary>
		byte FrameId
		{
			get;
			set;
		}

		/// <summary>
		/// AddTransmitFrame / AddReceiveFrame
		/// NOT: AddUserDefinedFrame
		/// </summary>
		FrameType Type
		{
			get;
			set;
		}

		/// <summary>
		/// From ILINFrame.Size
		/// </summary>
		DataLengthCode Dlc
		{
			get;
			set;
		}

		/// <summary>
		/// From ILINNetwork.ResponseErrorSignalEnabled / ILINFrame???
		/// </summary>
		FrameSendType SendType
		{
			get;
			set;
		}

		/// <summary>
		/// From ILINNetwork.ENhancedChecksum / ILINFrame???
		/// </summary>
		ChecksumModel ChecksumModel
		{
			get;
			set;
		}

		/// <summary>
		/// Decides when the frame is sent: manually by key or periodically.
		/// </summary>
		IFrameTrigger Trigger
		{
			get;
			set;
		}

		/// <summary>
		/// Up to 8 data bytes, matching the largest DLC.
		/// </summary>
		IFrameRawData RawData
		{
			get;
		}

		ISignalList SignalList
		{
			get;
		}
		#endregion Properties
	}
}
