/*
 * Provides the symbol identity and disposal of a parameter namespace item. It reports
 * kParameterNamespace as its type, has no icon and names IParameterNamespaceItem as its interface
 * type. HasChildren reports no children of any type. GetParameterNamespaceItem returns the native
 * pointer it holds.
 */
using System;
using System.Drawing;

namespace Vector.SymbolAccess
{
	partial class VParameterNamespaceItem : IParameterNamespaceItem
	{
		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// ReleaseManagedResources runs only on the disposing path, which Dispose() starts with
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
				return VSymbolType.kParameterNamespace;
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
				return typeof( IParameterNamespaceItem );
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
		private unsafe global::SymbolAccess.IParameterNamespaceItem* mParameterNamespaceItem;

		#endregion


		#region internal methods

		/// <summary>
		/// Returns the stored raw pointer as is, with no null check.
		/// </summary>
		internal virtual unsafe global::SymbolAccess.IParameterNamespaceItem* GetParameterNamespaceItem()
		{
			return mParameterNamespaceItem;
		}

		#endregion
	}
}
