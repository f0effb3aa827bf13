using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using SymbolAccess;

namespace Vector.SymbolAccess
{
	internal partial class VFrameItem : VFrameOrPDUItem, IFrameItem
	{
		unsafe global::SymbolAccess.IFrameItem* mFrame;

		private List<INodeItem> mTxNodes = null;
		private List<INodeItem> mRxNodes = null;

		/// <summary>
		/// Intentionally empty; the base releases the native object through its own pointer, and
		/// deleting mFrame here as well would free it twice.
		/// </summary>
		private void UnmanagedDispose()
		{
			// Note: As we release the Symbol Access object in the base implementation (unmanaged part),
			// destroying the C++ object here as well will lead to an access violation. Moreover, we need
			// this pointer in base to be able to destroy the object.
		}

		#region IVSymbolAccDataItem Members

		public override VSymbolType SymbolType
		{
			get
			{
				return VSymbolType.kFrame;
			}
		}

		public override System.Drawing.Icon Icon
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region IVDataItem Members

		public override Type InterfaceType
		{
			get { return typeof(IFrameItem); }
		}

		#endregion

		/// <summary>
		/// Returns the raw native pointer without ownership; callers must not delete it, and it is
		/// invalid once the base has released the object.
		/// </summary>
		internal unsafe virtual global::SymbolAccess.IFrameItem* GetFrameItem()
		{
			return mFrame;
		}
		#region Construction

		/// <summary>
		/// HandleProcessCorruptedStateExceptions lets the finally blocks still reach base.Dispose
		/// when the native side raises an access violation, so the base always releases the object.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override unsafe void Dispose(bool managed)
		{
			if (managed)
			{
				try
				{
					ManagedDispose();
				}
				finally
				{
					// Call base object
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					UnmanagedDispose();
				}
				finally
				{
					// Call base object
					base.Dispose(false);
				}
			}
		}

		#endregion
	}
}
