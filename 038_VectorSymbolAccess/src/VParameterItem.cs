/*
 * Provides the symbol identity and disposal of a parameter item. It reports kParameter as its
 * type, has no icon, names IParameterItem as its interface type and has no children of any type.
 * GetParameterItem exposes the native pointer it holds.
 */
using System;
using System.Drawing;

namespace Vector.SymbolAccess
{
	partial class VParameterItem : IParameterItem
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


		#region ISymbolItem members

		public virtual VSymbolType SymbolType
		{
			get 
			{
				return VSymbolType.kParameter;
			}
		}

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
				return typeof( IParameterItem );
			}
		}

		/// <summary>
		/// Returns false for every type argument, so callers never find children below this item.
		/// </summary>
		public virtual bool HasChildren(VSymbolType type)
		{
			return false;
		}

		#endregion


		#region private members

		private bool mIsDisposed;
		private unsafe global::SymbolAccess.IParameterItem* mParameterItem;

		#endregion


		#region internal methods

		/// <summary>
		/// Returns the stored raw pointer as is; no check is made here.
		/// </summary>
		internal virtual unsafe global::SymbolAccess.IParameterItem* GetParameterItem()
		{
			return mParameterItem;
		}

		#endregion
	}
}
