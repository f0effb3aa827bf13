/*
 * Wraps a data type field reached through a port as a value entity. It names the entity from the
 * port path and reports the field's translated data type. It also holds a parameter direction that
 * callers can change. The constructor stores the field first, then rejects a null field by
 * disposing the already built base and rethrowing. Dispose clears the field reference before the
 * base is disposed.
 */
using ZenraRo.FunctionBus;
using System;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	/// <summary>
	/// Value entity for a data type field on a port.
	/// </summary>
	internal class VFunctionBusDataTypeFieldPortValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusDataTypeFieldValueEntityItem
	{
		private ZenraRo.FunctionBus.IDataTypeField mFunctionBusDataTypeField;

		private VParameterDirections mParameterDirections;

		public VFunctionBusDataTypeFieldPortValueEntityItem(ZenraRo.FunctionBus.IDataTypeField item, ZenraRo.FunctionBus.IPort port, string name, string path, VValueEntityType valueEntityType) : base(port, name, path, valueEntityType)
		{
			mFunctionBusDataTypeField = item;
			// Starts as None, and only the setter changes it afterwards.
			mParameterDirections = VParameterDirections.None;
			try
			{
				if (item == null)
				{
					// The reported argument name is "dataTypeField", not the constructor's "item".
					throw new ArgumentNullException("dataTypeField");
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
				// Same naming as the composite entities: port path, "#", entity path, and "#" for
				// PDU signals.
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
				// Throws before dereferencing once disposed, since the field reference is then
				// null.
				return VSymbolAccessUtils.TranslateDataType(mFunctionBusDataTypeField.DataType.DataType.TypeTag);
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

		internal virtual ZenraRo.FunctionBus.IDataTypeField GetFunctionBusDataTypeField()
		{
			return mFunctionBusDataTypeField;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The finalizer path (disposing false) leaves this reference set and only
					// forwards to the base.
					mFunctionBusDataTypeField = null;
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
