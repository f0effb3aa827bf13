using System;

namespace ZenraRo.XCPConfigurator.Model
{
	/// <summary>
	/// The handle for a signal object
	/// To uniquely identify a signal and a signal container the following 
	/// requirements must be met:
	/// - No access to the db interface due to a acquired lock
	/// - Each handle must be unique
	/// - The type of the handle makes the identification of samples very easy
	/// 
	/// Therefore the label offset		in the database is used.
	/// This ID is unique in the database and uniquely identifies each database object
	/// however this id is only vaild for read operations.
	/// Since the signals may only once added to a group but may added to multiple
	/// devices there are no conversions between those ids.
	/// </summary>
	interface ISignalHandle
	{
		/// <summary>
		/// A number identifying each signal. Is also provided by Range.LabelOffset
		/// </summary>
		ulong Value
		{
			// The label offset in the database. It is valid only for read access.
			get;
		}
	}
}
