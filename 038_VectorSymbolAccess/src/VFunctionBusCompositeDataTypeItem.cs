/*
 * Abstract base for composite data type items, such as the class item, that keeps the typed
 * composite reference for derived classes. It checks that reference for null at construction and
 * clears it on Dispose(true).
 */
using System;

namespace Vector.SymbolAccess
{
	internal abstract class VFunctionBusCompositeDataTypeItem : VFunctionBusDataTypeItem, IFunctionBusCompositeDataTypeItem
	{
		private ZenraRo.FunctionBus.ICompositeDataType mFunctionBusCompositeDataType;

		public VFunctionBusCompositeDataTypeItem(ZenraRo.FunctionBus.ICompositeDataType item) : base(item)
		{
			mFunctionBusCompositeDataType = item;
			try
			{
				if (item == null)
				{
					throw new ArgumentNullException("item");
				}
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		internal virtual ZenraRo.FunctionBus.ICompositeDataType GetFunctionBusCompositeDataType()
		{
			return mFunctionBusCompositeDataType;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					mFunctionBusCompositeDataType = null;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path only base cleanup runs, and managed references are left
				// alone.
				base.Dispose(false);
			}
		}
	}
}
