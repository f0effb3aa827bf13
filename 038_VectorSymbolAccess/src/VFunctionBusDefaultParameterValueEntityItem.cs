/*
 * Represents a single parameter of a port as a value entity and exposes its qualified name,
 * translated data type and a settable direction. The constructor keeps the parameter, and when it
 * is null it releases base state and throws. Dispose(true) clears the parameter reference before
 * base cleanup.
 */
using ZenraRo.FunctionBus;
using System;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusDefaultParameterValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusParameterValueEntityItem
	{
		private ZenraRo.FunctionBus.IParameter mFunctionBusParameter;

		private VParameterDirections mParameterDirections;

		public VFunctionBusDefaultParameterValueEntityItem(ZenraRo.FunctionBus.IParameter parameter, ZenraRo.FunctionBus.IPort port, string name, string path, VValueEntityType valueEntityType) : base(port, name, path, valueEntityType)
		{
			mFunctionBusParameter = parameter;
			mParameterDirections = VParameterDirections.None;
			try
			{
				if (parameter == null)
				{
					throw new ArgumentNullException("parameter");
				}
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public override string FullyQualifiedName
		{
			get
			{
				// No trailing "#" is added here, whatever the value entity type, so port path "P"
				// and Path "Prm" always give "P#Prm".
				return GetFunctionBusPort().Path + "#" + Path;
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
				// Follows the parameter's data type reference two levels down to the type whose
				// tag is translated.
				return VSymbolAccessUtils.TranslateDataType(mFunctionBusParameter.DataType.DataType.TypeTag);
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
					mFunctionBusParameter = null;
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
