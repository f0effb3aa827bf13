/*
 * Provides the symbol identity and disposal of a parameter list item. It reports kParameterList as
 * its type, has no icon, names IParameterListItem as its interface type and reports no children of
 * any type. GetParameterListItem hands out the native pointer it keeps.
 */
using System;
using System.Drawing;

namespace Vector.SymbolAccess
{
	partial class VParameterListItem : IParameterListItem
	{
		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Managed cleanup via ReleaseManagedResources happens only when disposing is true.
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
				return VSymbolType.kParameterList;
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
				return typeof( IParameterListItem );
			}
		}

		/// <summary>
		/// Returns false for every type argument, so callers never look for children below this
		/// list item.
		/// </summary>
		public virtual bool HasChildren(VSymbolType type)
		{
			return false;
		}

		#endregion


		#region private members

		private bool mIsDisposed;
		private unsafe global::SymbolAccess.IParameterListItem* mParameterListItem;

		#endregion


		#region internal methods

		/// <summary>
		/// Returns the stored raw pointer unchanged; no null check is made here.
		/// </summary>
		internal virtual unsafe global::SymbolAccess.IParameterListItem* GetParameterListItem()
		{
			return mParameterListItem;
		}

		#endregion
	}
}
