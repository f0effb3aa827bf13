using ZenraRo.XCPConfigurator.Persistency;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
	/// <summary>
	/// A handle identifying a device
	/// <br></br>
	/// Do store this handle to access devices in the PackageStorage object!
	/// 
	/// To uniquely identify a device and MeasurementGroup this ids are used.
	/// All are values > 0 if a object is created. When a object is removed
	/// 0 is assigned to object private handle members.
	/// </summary>
	interface IDeviceHandle
	{
		/// <summary>
		/// A unique (while running) identifier for a device and measurement group
		/// </summary>
		byte Value
		{
			// One byte wide, so at most 255 nonzero device handles can exist at once. Zero means
			// the object was removed.
			get;
		}
	}
}
