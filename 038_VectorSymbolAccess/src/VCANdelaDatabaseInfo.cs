/*
 * Implements disposal for a database info object that holds raw native pointers to a configurator
 * and to a database info interface.
 */
using System;

namespace Vector.SymbolAccess
{
	partial class VCANdelaDatabaseInfo : ICANdelaDatabaseInfo
	{
		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// ReleaseManagedResources runs only when disposing is true, which is what Dispose()
		/// passes.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Free managed global objects, which are instance members...
				ReleaseManagedResources();
			}
		}

		#endregion

		#region private members

		private unsafe global::SymbolAccess.ICANdelaConfigurator* mCANdelaConfigurator;
		private unsafe global::SymbolAccess.ICANdelaDatabaseInfo* mCANdelaDatabaseInfo;

		#endregion
	}
}
