namespace ZenraRo.XCPConfigurator.Application
{
	/// <summary>
	/// The current state
	/// </summary>
	public enum EcuRtStatus
	{
		/// <summary>
		/// The device is connected
		/// </summary>
		Connected = 0,
		/// <summary>
		/// The device is diconnected
		/// </summary>
		Disconnected = 1,
		/// <summary>
		/// Error while connecting
		/// </summary>
		ConnectError = 2,
		/// <summary>
		/// Disconnect error
		/// </summary>
		DisconnectError = 3,
	}
}
