namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// Represents a generic device
	/// </summary>
	public interface IDevice
	{
		/// <summary>
		/// The name of the device
		/// </summary>
		string Name
		{
			// The device's name, which callers can change.
			get;
			set;
		}

		/// <summary>
		/// Path and filename of the database which the model is based on
		/// </summary>
		string DatabasePath
		{
			get;
		}

		/// <summary>
		/// Specifies whether the device makes use of its configured structs for data
		/// acquisition (e.x. impedance causes deactivation).
		/// Be sure to call IConfigurationMeasurementGroup.Refresh() as soon as changing value
		/// </summary>
		bool UseStructsForDAQ
		{
			get;
			// After changing this, the measurement groups must be refreshed before their signal
			// data reflects it.
			set;
		}

		/// <summary>
		/// Retrieves the XCPConfigurator internal device handle (all data come from vendor.a2l)
		/// </summary>
		uint Handle
		{
			// Handle is the configurator's own device handle, while McDeviceHandle is the handle
			// used by the McModule API.
			get;
		}

		/// <summary>
		/// Returns the ecu handle
		/// </summary>
		uint DatabaseHandle
		{
			get;
		}

		/// <summary>
		/// Specifies the database this device is based on
		/// </summary>
		IDatabase Database
		{
			get;
		}

		/// <summary>
		/// Specifies whether the device uses XCP_RESUME_MODE
		/// </summary>
		bool Active
		{
			get;
			set;
		}

		/// <summary>
		/// Specifies device capabilities and properties
		/// </summary>
		IDeviceData Data
		{
			get;
		}

		/// <summary>
		/// the device handle for McModule API
		/// </summary>
		long McDeviceHandle
		{
			get;
		}
	}
}
