/*
 * Represents a composite-typed parameter value reached through a functional endpoint and exposes
 * its qualified name, translated data type and a settable direction. The constructor stores the
 * composite type and the parameter and validates both. If either is null, it disposes base state
 * and rethrows. The name is built from the endpoint's path and this item's own path, and DataType
 * reads the composite type's tag, so both depend on references set at construction.
 */
using ZenraRo.FunctionBus;
using System;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusCompositeFunctionalEndPointValueEntityItem : VFunctionBusFunctionalEndPointValueEntityItemBase, IFunctionBusCompositeParameterValueEntityItem
	{
		private ZenraRo.FunctionBus.ICompositeDataType mFunctionBusCompositeDataType;

		private ZenraRo.FunctionBus.IParameter mFunctionBusParameter;
		
		/// <summary>
		/// Starts as None and changes only through the ParameterDirections setter.
		/// </summary>
		private VParameterDirections mParameterDirections;
		
		public VFunctionBusCompositeFunctionalEndPointValueEntityItem(ZenraRo.FunctionBus.ICompositeDataType compositeDataType, ZenraRo.FunctionBus.IFunctionalEndPoint functionalEndPoint, ZenraRo.FunctionBus.IParameter parameter, string name, string path, VValueEntityType valueEntityType) : base(functionalEndPoint, name, path, valueEntityType)
		{
			mFunctionBusCompositeDataType = compositeDataType;
			mFunctionBusParameter = parameter;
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
				base.Dispose(true);
				throw;
			}
		}

		public override string FullyQualifiedName
		{
			get
			{
				// Example: endpoint path "Ep" and Path "Sig" give "Ep#Sig", or "Ep#Sig#" when the
				// value entity type is a PDU signal.
				return GetFunctionBusFunctionalEndPoint().Path + "#" + Path + (VSymbolAccessUtils.IsPDUSignal(ValueEntityType) ? "#" : string.Empty);
			}
		}

		public override VVEDataType DataType
		{
			get
			{
				// Maps the composite type's tag to the symbol-access data type enumeration.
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
