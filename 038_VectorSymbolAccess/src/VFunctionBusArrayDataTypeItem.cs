/*
 * Wraps a function-bus array data type for the symbol-access layer and holds a typed reference
 * alongside the one passed to the base class. The constructor rejects null, and Dispose drops the
 * reference before base cleanup.
 */
using System;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusArrayDataTypeItem : VFunctionBusDataTypeItem, IFunctionBusArrayDataTypeItem
	{
		private ZenraRo.FunctionBus.IArrayDataType mFunctionBusArrayDataType;

		public VFunctionBusArrayDataTypeItem(ZenraRo.FunctionBus.IArrayDataType item) : base(item)
		{
			mFunctionBusArrayDataType = item;
			try
			{
				if (item == null)
				{
					throw new ArgumentNullException("item");
				}
			}
			catch
			{
				// A failed constructor returns no object for the caller to dispose, so base state
				// is released here before rethrowing.
				base.Dispose(true);
				throw;
			}
		}

		internal virtual ZenraRo.FunctionBus.IArrayDataType GetFunctionBusArrayDataType()
		{
			return mFunctionBusArrayDataType;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					mFunctionBusArrayDataType = null;
				}
				finally
				{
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
