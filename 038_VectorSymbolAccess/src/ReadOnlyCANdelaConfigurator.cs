/*
 * Exposes a wrapped ICANdelaConfigurator for reading only. Calls that would change the
 * configuration, such as setting the manager, opening or closing databases and setting
 * ServiceFilter, never reach the wrapped object. Each of them writes a Debug trace line, and the
 * int-returning ones give back kError_ReadOnlyConfigurator. Creating database info and reading
 * ServiceFilter are forwarded unchanged to the wrapped configurator, so their results and failures
 * come from it.
 */
using System;
using System.Diagnostics;

namespace Vector.SymbolAccess
{
	class ReadOnlyCANdelaConfigurator : ICANdelaConfigurator
	{
		#region constructor

		/// <summary>
		/// The argument is stored without a null check, so a null here only shows up later, as a
		/// NullReferenceException from the forwarding members.
		/// </summary>
		public ReadOnlyCANdelaConfigurator(ICANdelaConfigurator configurator)
		{
			mCANdelaConfigurator = configurator;
		}

		#endregion


		#region IDispose

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Empty and virtual so that a derived class can release its own resources; Dispose()
		/// reaches it with true.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region ICANdelaConfigurator

		/// <summary>
		/// Debug.WriteLine output appears only in builds with DEBUG defined, so in a release build
		/// the returned code is the only sign that the call was refused.
		/// </summary>
		public virtual int  SetManager (IntPtr cANdela)
		{
			Debug.WriteLine("ReadOnlyCANdelaConfigurator.SetManager: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  OpenDatabase (string path, string ecuQualifier, string variantQualifier, string languageCode)
		{
			Debug.WriteLine("ReadOnlyCANdelaConfigurator.OpenDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  OpenDatabase (string path)
		{
			Debug.WriteLine("ReadOnlyCANdelaConfigurator.OpenDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseDatabase (string ecuQualifier)
		{
			Debug.WriteLine("ReadOnlyCANdelaConfigurator.CloseDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseDatabases ()
		{
			Debug.WriteLine("ReadOnlyCANdelaConfigurator.CloseDatabases: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// errorCode is passed by ref straight through, so the caller sees whatever the wrapped
		/// configurator writes into it.
		/// </summary>
		public virtual ICANdelaDatabaseInfo  CreateDatabaseInfo (string path, ref CANdelaDatabaseResult errorCode)
		{
			return mCANdelaConfigurator.CreateDatabaseInfo(path, ref errorCode);
		}

	    public virtual ICANdelaDatabaseInfo  CreateDatabaseInfo (string path)
		{
			return mCANdelaConfigurator.CreateDatabaseInfo(path);
		}

		public virtual int  ServiceFilter
		{
			get
			{
				return mCANdelaConfigurator.ServiceFilter;
			}
			// A setter cannot return an error, so the assigned value is dropped with only a trace
			// line; reading ServiceFilter afterwards still returns the wrapped configurator's
			// value.
			set 
			{
				Debug.WriteLine("ReadOnlyCANdelaConfigurator.set_ServiceFilter: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			}
		}

		#endregion


		#region private members

		/// <summary>
		/// The hexadecimal literal is larger than int.MaxValue, so the cast must be unchecked; it
		/// wraps to a negative int that every refused call in this class returns.
		/// </summary>
		private const int kError_ReadOnlyConfigurator = unchecked((int)0x80004005);

		private ICANdelaConfigurator mCANdelaConfigurator;

		#endregion

	}
}
