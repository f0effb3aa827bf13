using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using SymbolAccess;

namespace Vector.SymbolAccess
{
	/// <summary>
	/// Reports itself as a plain frame: both SymbolType and InterfaceType match VFrameItem rather
	/// than a C2X-specific kind.
	/// </summary>
	internal partial class VC2XFrameItem : VFrameItem, IC2XFrameItem
	{
		/// <summary>
		/// Not owned here; the base releases the native object, so this pointer is never deleted in
		/// this class.
		/// </summary>
		unsafe global::SymbolAccess.IC2XFrameItem* mC2XFrame;

		private List<INodeItem> mTxNodes = null;
		private List<INodeItem> mRxNodes = null;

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

		internal unsafe virtual global::SymbolAccess.IC2XFrameItem* GetC2XFrameItem()
		{
			return mC2XFrame;
		}

		#region Construction

		/// <summary>
		/// Each branch forwards the same flag to VFrameItem, which runs its own cleanup before the
		/// base releases the native object.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override unsafe void Dispose(bool managed)
		{
			if (managed)
			{
				try
				{
					// no own resources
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
					// no own resources
					// Note: Destroying the C++ object here will lead to an access violation.
					// Base will do this as well!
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
