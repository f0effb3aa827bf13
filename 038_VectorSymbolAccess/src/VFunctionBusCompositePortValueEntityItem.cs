/*
 * Represents a composite-typed parameter value reached through a port. It offers the same
 * qualified name, data type and direction as the functional-endpoint variant, but its name is
 * rooted at the port's path. The constructor keeps the composite type and the parameter and throws
 * if either is null, releasing base state first. DataType refuses to run once the inherited
 * disposed flag is set.
 */
using ZenraRo.FunctionBus;
using System;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusCompositePortValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusCompositeParameterValueEntityItem
	{
		private ZenraRo.FunctionBus.ICompositeDataType mFunctionBusCompositeDataType;

		private ZenraRo.FunctionBus.IParameter mFunctionBusParameter;

		private VParameterDirections mParameterDirections;

		public VFunctionBusCompositePortValueEntityItem(ZenraRo.FunctionBus.ICompositeDataType compositeDataType, ZenraRo.FunctionBus.IPort port, ZenraRo.FunctionBus.IParameter parameter, string name, string path, VValueEntityType valueEntityType) : base(port, name, path, valueEntityType)
		{
			mFunctionBusCompositeDataType = compositeDataType;
			mFunctionBusParameter = parameter;
			// Directions stay at None until a caller assigns them.
			mParameterDirections = VParameterDirections.None;
			try
			{
				if (compositeDataType == null)
				{
					throw new ArgumentNullException("compositeDataType");
				}
				if (parameter == null)
				{
					throw new ArgumentNullException("parameter");
				}
			}
			catch
			{
				// Base state is released before the exception leaves, because the caller never
				// receives an object to dispose.
				base.Dispose(true);
				throw;
			}
		}

		public override string FullyQualifiedName
		{
			get
			{
				// Example: port path "P" and Path "Sig" yield "P#Sig", and a trailing "#" is added
				// only for PDU signal value entities.
				return GetFunctionBusPort().Path + "#" + Path + (VSymbolAccessUtils.IsPDUSignal(ValueEntityType) ? "#" : string.Empty);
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
				return VSymbolAccessUtils.TranslateDataType(mFunctionBusCompositeDataType.TypeTag);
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

		internal virtual ZenraRo.FunctionBus.ICompositeDataType GetFunctionBusCompositeDataType()
		{
			return mFunctionBusCompositeDataType;
		}

		internal virtual ZenraRo.FunctionBus.IParameter GetFunctionBusParameter()
		{
			return mFunctionBusParameter;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
				base.Dispose(false);
			}
		}
	}
}
