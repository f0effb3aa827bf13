/*
 * Wraps a function-bus communication-object field and passes its role and side to the base class.
 * It keeps the typed field reference for GetFunctionBusField until Dispose clears it.
 */
using System;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusFieldCommunicationObjectItem : VFunctionBusCommunicationObjectItem, IFunctionBusFieldCommunicationObjectItem
	{
		private ZenraRo.FunctionBus.ICOField mFunctionBusField;

		public VFunctionBusFieldCommunicationObjectItem(ZenraRo.FunctionBus.ICOField item, VCORole role, VCOSide side) : base(item, role, side)
		{
			mFunctionBusField = item;
			try
			{
				if (item == null)
				{
					throw new ArgumentNullException("item");
				}
			}
			catch
			{
				// A null field is reported only after base state is released, since no object
				// reaches the caller.
				base.Dispose(true);
				throw;
			}
		}

		internal virtual ZenraRo.FunctionBus.ICOField GetFunctionBusField()
		{
			return mFunctionBusField;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					mFunctionBusField = null;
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
