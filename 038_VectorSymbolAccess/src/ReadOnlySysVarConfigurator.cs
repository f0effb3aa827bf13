/*
 * Keeps an ISysVarConfigurator read-only. Both SetManager overloads, one taking
 * ISystemVariablesManager and one taking ISystemVariables, are refused. So are all the database
 * open and close calls. Each writes a Debug trace line and returns kError_ReadOnlyConfigurator,
 * leaving the wrapped configurator as it was.
 */
using System;
using System.Diagnostics;
using ZenraRo.SystemVariables;

namespace Vector.SymbolAccess
{
	class ReadOnlySysVarConfigurator : ISysVarConfigurator
	{
		#region constructor

		public ReadOnlySysVarConfigurator(ISysVarConfigurator configurator)
		{
			mSysVarConfigurator = configurator;
		}

		#endregion


		#region IDispose

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region ISysVarConfigurator

		/// <summary>
		/// The manager passed in is not stored, so a null argument is refused with the same code as
		/// a real one.
		/// </summary>
		public virtual int  SetManager (ISystemVariablesManager svManager)
		{
			Debug.WriteLine("ReadOnlySysVarConfigurator.SetManager: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// This overload behaves exactly like the other one; which one is called changes only the
		/// argument type, not the result.
		/// </summary>
		public virtual int  SetManager (ISystemVariables svManager)
		{
			Debug.WriteLine("ReadOnlySysVarConfigurator.SetManager: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  OpenDatabase (string path)
		{
			Debug.WriteLine("ReadOnlySysVarConfigurator.OpenDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseDatabase (string path)
		{
			Debug.WriteLine("ReadOnlySysVarConfigurator.CloseDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// Closing all databases is refused as well, so none of the methods here has a side effect
		/// beyond the trace line.
		/// </summary>
		public virtual int  CloseDatabases ()
		{
			Debug.WriteLine("ReadOnlySysVarConfigurator.CloseDatabases: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		#endregion


		#region private members

		/// <summary>
		/// unchecked lets the out-of-range hexadecimal literal compile and wraps it to a negative
		/// int.
		/// </summary>
		private const int kError_ReadOnlyConfigurator = unchecked((int)0x80004005);

		private ISysVarConfigurator mSysVarConfigurator;

		#endregion

	}
}
