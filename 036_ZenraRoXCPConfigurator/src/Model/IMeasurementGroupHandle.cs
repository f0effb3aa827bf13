namespace ZenraRo.XCPConfigurator.Model
{
	/// <summary>
	/// A handle identifying a device
	/// <br></br>
	/// Do store this handle to access devices in the PackageStorage object!
	/// 
	/// The measurement group handle is unique a 
	/// To uniquely identify a device and MeasurementGroup this ids are used.
	/// All are values > 0 if a object is created. When a object is removed
	/// 0 is assigned to object private handle members.
	/// 
	/// Since the measurement group id is internal only and does not interfers
	/// with external DAQ_ids there are no conversions between those ids.
	/// </summary>
	interface IMeasurementGroupHandle
	{
		/// <summary>
		/// A unique (while running) identifier for a device and measurement group
		/// </summary>
		ushort Value
		{
			// Zero marks a removed group. The value never needs converting to a DAQ list id.
			get;
		}
	}
}
