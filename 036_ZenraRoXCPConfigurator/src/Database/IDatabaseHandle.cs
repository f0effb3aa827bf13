using System;
using COMdbLib16;

namespace ZenraRo.XCPConfigurator.Database
{
	/// <summary>
	/// The handle for a database object
	/// To uniquely identify a db interface and accessing the database without
	/// locking the interface the following requirements must be met:
	/// - No access to the db interface due to a acquired lock
	/// - Each handle must be unique
	/// - The type of the handle makes the identification of samples very easy
	/// 
	/// Therefore the CktID is used as handle for database objects.
	/// This ID is unique (however not at all the same numbers are available
	/// due to Win32 handle errors while reading the handle) for each 
	/// database object interface and uniquely identifies each database object
	/// interface.
	/// </summary>
	interface IDatabaseHandle
	{
		/// <summary>
		/// A number identifying each database interface. Is also provided by Range.Key()
		/// </summary>
		uint Value
		{
			// The identifier used to look up a database object without locking its interface. Not
			// every number is necessarily in use.
			get;
		}
	}
}
