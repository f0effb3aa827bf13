using McModule = Vector.McModule;
using COMdbLib16;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// The COM interface used to access a Database Agent.
	/// </summary>
	public interface IDatabase
	{
		/// <summary>
		/// Full file name of dbc entry
		/// </summary>
		string FullPath
		{
			// FileName is the short form of this path.
			get;
		}


		/// <summary>
		/// Filename of dbc entry
		/// </summary>
		string FileName
		{
			get;
		}

		/// <summary>
		/// The Dll to database interface
		/// </summary>
		Vector.McModule.IDatabase McDatabase
		{
			// The underlying McModule database behind this wrapper.
			get;
		}
	}
}
