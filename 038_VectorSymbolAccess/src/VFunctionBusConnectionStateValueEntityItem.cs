/*
 * Represents a port's connection state as an integer value entity named by the port path alone,
 * with a direction field that starts at None. FullyQualifiedName and DataType throw
 * ObjectDisposedException once Dispose has set the disposed flag declared in this class.
 */
using System;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusConnectionStateValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusPortValueEntityItem
	{
		protected bool mIsDisposed;

		private VParameterDirections mParameterDirections;

		public VFunctionBusConnectionStateValueEntityItem(ZenraRo.FunctionBus.IPort port, string name, string path, VValueEntityType valueEntityType) : base(port, name, path, valueEntityType)
		{
			mIsDisposed = false;
			mParameterDirections = VParameterDirections.None;
		}

		public override string FullyQualifiedName
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(GetType().Name);
				}
				// No "#" or item path is appended, so the port path by itself names the state.
				return GetFunctionBusPort().Path;
			}
		}

		public override VVEDataType DataType
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException(GetType().Name);
				}
				// The type is fixed rather than derived, because this item holds no function-bus
				// data type reference.
				return VVEDataType.Integer;
			}
		}

		public virtual VParameterDirections ParameterDirections
		{
			get
			{
				return mParameterDirections;
			}
			set
			{
				mParameterDirections = value;
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					mIsDisposed = true;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					mIsDisposed = true;
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
