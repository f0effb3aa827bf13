/*
 * Wraps a function-bus class type as a composite data type item and keeps the typed class
 * reference that GetFunctionBusClass returns until Dispose clears it.
 */
using System;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusClassDataTypeItem : VFunctionBusCompositeDataTypeItem, IFunctionBusClassDataTypeItem
	{
		private ZenraRo.FunctionBus.IClass mFunctionBusClass;

		public VFunctionBusClassDataTypeItem(ZenraRo.FunctionBus.IClass item) : base(item)
		{
			mFunctionBusClass = item;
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

		internal virtual ZenraRo.FunctionBus.IClass GetFunctionBusClass()
		{
			return mFunctionBusClass;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					mFunctionBusClass = null;
				}
				finally
				{
					// Runs in finally so that base cleanup still happens even if clearing the
					// field were to fail.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
