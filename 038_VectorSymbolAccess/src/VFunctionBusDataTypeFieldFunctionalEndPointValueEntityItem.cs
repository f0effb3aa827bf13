/*
 * Represents one field of a function-bus data type, addressed through a functional endpoint, as a
 * value entity. The constructor keeps the field and, when it is null, disposes base state and
 * throws ArgumentNullException naming "dataTypeField". Its qualified name follows the
 * endpoint-path#path pattern, and its data type comes from the field's declared type.
 */
using ZenraRo.FunctionBus;
using System;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusDataTypeFieldFunctionalEndPointValueEntityItem : VFunctionBusFunctionalEndPointValueEntityItemBase, IFunctionBusDataTypeFieldValueEntityItem
	{
		private ZenraRo.FunctionBus.IDataTypeField mFunctionBusDataTypeField;

		private VParameterDirections mParameterDirections;

		public VFunctionBusDataTypeFieldFunctionalEndPointValueEntityItem(ZenraRo.FunctionBus.IDataTypeField item, ZenraRo.FunctionBus.IFunctionalEndPoint functionalEndPoint, string name, string path, VValueEntityType valueEntityType) : base(functionalEndPoint, name, path, valueEntityType)
		{
			mFunctionBusDataTypeField = item;
			mParameterDirections = VParameterDirections.None;
			try
			{
				if (item == null)
				{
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
				// Example: endpoint path "Ep" with Path "Fld" gives "Ep#Fld", or "Ep#Fld#" for a
				// PDU signal.
				return GetFunctionBusFunctionalEndPoint().Path + "#" + Path + (VSymbolAccessUtils.IsPDUSignal(ValueEntityType) ? "#" : string.Empty);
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
				// Follows the field's DataType two levels down to reach the type whose tag is
				// translated. Throws if the item has already been disposed.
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
