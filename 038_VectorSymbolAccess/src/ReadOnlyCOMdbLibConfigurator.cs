/*
 * Wraps an ICOMdbLibConfigurator so that none of its configuration can be changed through this
 * object. Each interface member writes a Debug trace line naming itself and returns
 * kError_ReadOnlyConfigurator without calling the wrapped configurator. This covers setting the
 * manager, opening or closing databases, and adding or removing network names. No exception is
 * thrown, so callers see the same nonzero code for every operation and must check it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Vector.SymbolAccess
{
	class ReadOnlyCOMdbLibConfigurator : ICOMdbLibConfigurator
	{
		#region constructor

		/// <summary>
		/// The configurator is kept exactly as given; no null check is made.
		/// </summary>
		public ReadOnlyCOMdbLibConfigurator(ICOMdbLibConfigurator configurator)
		{
			mCOMdbLibConfigurator = configurator;
		}

		#endregion


		#region IDispose

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Empty virtual hook. Dispose() calls it with true before suppressing finalization, so a
		/// derived class can override it to release its own state.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region ICOMdbLibConfigurator

		public virtual int  SetManager (object dbManager)
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.SetManager: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// The networkNames list is neither read nor copied, so the call is refused whatever the
		/// list holds, including null or an empty list.
		/// </summary>
		public virtual int  OpenDatabase (string path, string alias, IList<string> networkNames)
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.OpenDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  OpenDatabase (string path, string alias)
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.OpenDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseDatabase (string path)
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.CloseDatabase: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  CloseDatabases ()
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.CloseDatabases: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// The path and network name are not inspected, so a name that was never added is refused
		/// with the same code as one that was.
		/// </summary>
		public virtual int  AddNetworkName (string path, string networkName)
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.AddNetworkName: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  RemoveNetworkName (string path, string networkName)
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.RemoveNetworkName: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  RemoveNetworkNames (string path)
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.RemoveNetworkNames: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// The parameterless overload is refused the same way as the per-path one, so no network
		/// names are removed for any path.
		/// </summary>
		public virtual int  RemoveNetworkNames ()
		{
			Debug.WriteLine("ReadOnlyCOMdbLibConfigurator.RemoveNetworkNames: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		#endregion


		#region private members

		/// <summary>
		/// unchecked is required because the literal is above int.MaxValue; the cast wraps it to a
		/// negative int.
		/// </summary>
		private const int kError_ReadOnlyConfigurator = unchecked((int)0x80004005);

		private ICOMdbLibConfigurator mCOMdbLibConfigurator;

		#endregion

	}
}
