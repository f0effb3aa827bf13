namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// Not every value works for every FrameType!
	/// Check CANdb portability!
	/// </summary>
	public enum FrameSendType
	{
		/// <summary>
		/// Chooses whether the header, the response or both are sent.
		/// </summary>
		Response = 0,
		Header = 1,
		Both = 2
	}
}
