/*
 * Provides the symbol identity and disposal of a control variable namespace item. It reports
 * kControlVariableNamespace as its type, has no icon and names IControlVariableNamespaceItem as
 * its interface type. HasChildren reports no children for any type.
 * GetControlVariableNamespaceItem returns the native pointer it holds.
 */
using System;
using System.Drawing;

namespace Vector.SymbolAccess
{
	partial class VControlVariableNamespaceItem : IControlVariableNamespaceItem
	{
		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Managed resources are released through ReleaseManagedResources only when disposing is
		/// true.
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
				return VSymbolType.kControlVariableNamespace;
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
				return typeof( IControlVariableNamespaceItem );
			}
		}

		/// <summary>
		/// Returns false whatever type is asked for, so callers never look for children below this
		/// namespace item.
		/// </summary>
		public virtual bool HasChildren(VSymbolType type)
		{
			return false;
		}

		#endregion


		#region private members

		private bool mIsDisposed;
		private unsafe global::SymbolAccess.IControlVariableNamespaceItem* mControlVariableNamespaceItem;

		#endregion


		#region internal methods

		/// <summary>
		/// Returns the stored raw pointer unchanged; no null check is made here.
		/// </summary>
		internal virtual unsafe global::SymbolAccess.IControlVariableNamespaceItem* GetControlVariableNamespaceItem()
		{
			return mControlVariableNamespaceItem;
		}

		#endregion
	}
}
