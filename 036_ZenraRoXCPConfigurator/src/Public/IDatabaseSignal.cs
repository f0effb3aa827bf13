using COMdbLib16;
using ZenraRo.XCPConfigurator.Database;

namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// Represents an item in the database which is signal
	/// </summary>
	public interface IDatabaseSignal
	{
		/// <summary>
		/// Name of the signal
		/// </summary>
		string Name
		{
			// Name is for display. UniqueId is the identifier used to look the signal up.
			get;
		}

		/// <summary>
		/// An unique identifier for the signal in the database
		/// </summary>
		uint UniqueId
		{
			get;
		}

		/// <summary>
		/// The default event cycle
		/// </summary>
		uint DefaultEventCycle
		{
			get;
		}

		/// <summary>
		///  The default read mode
		/// </summary>
		XcpSignalReadMode DefaultReadMode
		{
			get;
		}

		/// <summary>
		/// Is the signal a readonly signal
		/// </summary>
		bool Readonly
		{
			get;
		}

		/// <summary>
		/// The dimension of the signal: 0 for a signal, >0 for axis
		/// </summary>
		uint Dimension
		{
			// 0 for a plain signal and greater than 0 for an axis. Axis entries also report an
			// AxisType other than kNone.
			get;
		}

		/// <summary>
		/// The axis type
		/// </summary>
		AxisType AxisType
		{
			get;
		}
	}
}
