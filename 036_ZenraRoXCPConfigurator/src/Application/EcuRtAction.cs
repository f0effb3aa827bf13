namespace ZenraRo.XCPConfigurator.Application
{
	/// <summary>
	/// An enum to detect the current runtime action
	/// </summary>
	public enum EcuRtAction
	{
		/// <summary>
		/// Trying to connect
		/// </summary>
		Connecting = 0,
		/// <summary>
		/// trying to disconnect
		/// </summary>
		Disconnecting = 1,
		/// <summary>
		/// The measurement calues changed
		/// </summary>
		SignalChanged = 2,
		/// <summary>
		/// The active measurement group changed
		/// </summary>
		MeasurementGroupActiveChanged = 3,
		/// <summary>
		/// Upload some values (port acquiring)
		/// </summary>
		Upload = 4,
		/// <summary>
		/// Connect request (starts Connecting)
		/// </summary>
		Connect = Connecting,
		/// <summary>
		/// Disconnect request (starts Disconnecting)
		/// </summary>
		Disconnect = Disconnecting,
	}
}
