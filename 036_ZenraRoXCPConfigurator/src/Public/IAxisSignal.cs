using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// The IAxisSignal object defines properties for an axis inserted in a 
	/// shared or standard axis characteristic definition. The axis signal 
	/// is not measurable and not readable or writable
	/// </summary>
	public interface IAxisSignal
	{
		/// <summary>
		/// The signals database id as returned by XcpConfigurator.GetSignal
		/// </summary>
		uint SignalDatabaseId
		{
			// Matches the ID used by IConfigurationMeasurementGroup.GetSignal.
			get;
		}

		/// <summary>
		/// Gets the dimension of the axis. The value is 0 normally, but 
		/// in multidimensional arrays, space in the array may be reserved
		/// for the axis, which has a fixed dimension
		/// The dimension is in the range of [0 .. array dimension]
		/// </summary>
		uint Dimension
		{
			// Normally 0. In a multidimensional array, it can range from 0 up to the array
			// dimension.
			get;
		}

		/// <summary>
		/// Gets the offset. The offset defines the position of the main value
		/// in the array, remember that indexes are zero-based
		/// </summary>
		uint Offset
		{
			// A zero-based position.
			get;
		}

		/// <summary>
		/// Return the distance between two array members
		/// </summary>
		uint Distance
		{
			get;
		}

		/// <summary>
		/// The type of the axis
		/// </summary>
		AxisType AxisType
		{
			get;
		}

		/// <summary>
		/// Gets the list of axis points
		/// The size of the array is defined by the size of the axis
		/// </summary>
		IList<double> AxisPoints
		{
			// The number of elements equals the axis size.
			get;
		}
	}
}
