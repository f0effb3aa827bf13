/*
 * Provides the symbol identity and disposal of a control variable item. It reports
 * kControlVariable as its type, has no icon, names IControlVariableItem as its interface type and
 * reports no children of any type. The native item pointer it keeps is exposed inside the assembly
 * through GetControlVariableItem.
 */
using System;
using System.Drawing;

namespace Vector.SymbolAccess
{
	partial class VControlVariableItem : IControlVariableItem
	{
		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// ReleaseManagedResources is called only on the disposing path started by Dispose().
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
				return VSymbolType.kControlVariable;
			}
		}

		public virtual Icon Icon
		{
			get 
			{
				// Always null; callers must handle an item without an icon.
				return null;
			}
		}

		public virtual Type InterfaceType
		{
			get 
			{
				return typeof( IControlVariableItem );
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
		private unsafe global::SymbolAccess.IControlVariableItem* mControlVariableItem;
		private IValueTableAccess mValueTableAccess;

		#endregion


		#region internal methods

		/// <summary>
		/// Returns the stored raw pointer as is, with no null check.
		/// </summary>
		internal virtual unsafe global::SymbolAccess.IControlVariableItem* GetControlVariableItem()
		{
			return mControlVariableItem;
		}

		#endregion
	}
}
