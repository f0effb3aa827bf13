/*
 * Guards an IParameterServerConfigurator against changes by refusing every operation for
 * parameter, control variable and waveform databases. Each method writes a Debug trace line naming
 * itself and returns kError_ReadOnlyConfigurator, whatever its arguments, and nothing is opened or
 * closed. The open, single-close and close-all methods all return the same code. A caller
 * therefore cannot tell from the code which call was refused, only from the trace in a DEBUG
 * build.
 */
using System;
using System.Diagnostics;

namespace Vector.SymbolAccess
{
	class ReadOnlyParameterServerConfigurator : IParameterServerConfigurator
	{
		#region constructor

		/// <summary>
		/// Stored as passed; null is accepted without complaint.
		/// </summary>
		public ReadOnlyParameterServerConfigurator(IParameterServerConfigurator configurator)
		{
			mParameterServerConfigurator = configurator;
		}

		#endregion


		#region IDispose

		/// <summary>
		/// Runs the virtual Dispose(true), then tells the garbage collector that no finalizer needs
		/// to run for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Empty, so disposing this wrapper leaves the wrapped configurator as it was.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region IParameterServerConfigurator

		/// <summary>
		/// The replacment argument is ignored just like path, so both overloads end with the same
		/// error code.
		/// </summary>
		public virtual int  OpenParameterDatabase (string path, string replacment)
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.OpenParameterDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  OpenParameterDatabase (string path)
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.OpenParameterDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseParameterDatabase (string path)
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.CloseParameterDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// The close-all variants refuse as well, so repeated calls always give the same result and
		/// never change state.
		/// </summary>
		public virtual int  CloseParameterDatabases ()
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.CloseParameterDatabases: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// Control variable databases get the same treatment as parameter databases: a trace line
		/// and the shared error code.
		/// </summary>
		public virtual int  OpenCtrlVarDatabase (string path)
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.OpenCtrlVarDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseCtrlVarDatabase (string path)
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.CloseCtrlVarDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseCtrlVarDatabases ()
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.CloseCtrlVarDatabases: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  OpenWaveformDatabase (string path)
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.OpenWaveformDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseWaveformDatabase (string path)
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.CloseWaveformDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseWaveformDatabases ()
		{
			Debug.WriteLine("ReadOnlyParameterServerConfigurator.CloseWaveformDatabases: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		#endregion


		#region private members

		/// <summary>
		/// The literal is larger than int.MaxValue, so the cast must be unchecked; the stored
		/// negative int is what every method above returns.
		/// </summary>
		private const int kError_ReadOnlyConfigurator = unchecked((int)0x80004005);

		private IParameterServerConfigurator mParameterServerConfigurator;

		#endregion

	}
}
