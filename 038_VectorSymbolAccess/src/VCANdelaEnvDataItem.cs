/*
 * Gives an environment data item its symbol identity and its disposal. It reports kCANdelaEnvData
 * as its type, has no icon, names ICANdelaEnvDataItem as its interface type, and hands out the
 * native item pointer it holds.
 */
using System;
using System.Drawing;

namespace Vector.SymbolAccess
{
	partial class VCANdelaEnvDataItem : ICANdelaEnvDataItem
	{
		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Managed cleanup through ReleaseManagedResources happens only when disposing is true.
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


		#region ISymbolItem members

		public virtual VSymbolType SymbolType
		{
			get 
			{
				return VSymbolType.kCANdelaEnvData;
			}
		}

		/// <summary>
		/// Always null, so code that displays this item must cope with a missing icon.
		/// </summary>
		public virtual Icon Icon
		{
			get 
			{
				return null;
			}
		}

		public virtual Type InterfaceType
		{
			get 
			{
				return typeof( ICANdelaEnvDataItem );
			}
		}

		#endregion


		#region private members

		private bool mIsDisposed;
		private unsafe global::SymbolAccess.ICANdelaEnvDataItem* mCANdelaEnvData;

		#endregion


		#region internal methods

		/// <summary>
		/// Returns the stored raw pointer unchanged; no null check is made here.
		/// </summary>
		internal virtual unsafe global::SymbolAccess.ICANdelaEnvDataItem* GetCANdelaEnvDataItem()
		{
			return mCANdelaEnvData;
		}

		#endregion
	}
}
