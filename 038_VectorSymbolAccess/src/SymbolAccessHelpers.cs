/*
 * Helpers that move ANSI string buffers between managed code and native memory, and that translate
 * direction, data-type and value-entity enum values between namespaces. The three marshaller
 * methods share one piece of state: the native pointer stored in the first eight bytes of a
 * StringMarshaller. They must be called in order: InitStringMarshaller, then GetAnsiString while
 * the buffer is needed, then FreeStringMarshaller exactly once. The Convert overloads map unknown
 * values to None, while ToSymbolFBVEType throws on them.
 */
using System;
using System.Runtime.InteropServices;

internal class SymbolAccessHelpers
{
	/// <summary>
	/// Allocates an unmanaged ANSI copy of managedString and records its address inside the
	/// caller's marshaller, returning the same pointer so the call can be used inline as an
	/// argument.
	/// </summary>
	internal unsafe static StringMarshaller* InitStringMarshaller(StringMarshaller* marshaller, string managedString)
	{
		// Characters that have no equivalent in the system ANSI code page are replaced during
		// conversion, so the native text can differ from the managed string.
		IntPtr intPtr = Marshal.StringToHGlobalAnsi(managedString);
		*(long*)marshaller = (long)intPtr;
		return marshaller;
	}

	/// <summary>
	/// Releases the buffer from InitStringMarshaller. The stored address is left unchanged, so
	/// GetAnsiString must not be used after this, and a second call would free the same block
	/// twice.
	/// </summary>
	internal unsafe static void FreeStringMarshaller(StringMarshaller* marshaller)
	{
		Marshal.FreeHGlobal((IntPtr)(*(long*)marshaller));
	}

	/// <summary>
	/// Returns the stored address as a C-style char pointer without copying. It is valid only
	/// between InitStringMarshaller and FreeStringMarshaller.
	/// </summary>
	internal unsafe static sbyte* GetAnsiString(StringMarshaller* marshaller)
	{
		return (sbyte*)(*(long*)marshaller);
	}

	/// <summary>
	/// Uses explicit comparisons instead of a switch; each of In, Out and InOut maps to the member
	/// of the same name.
	/// </summary>
	internal static Vector.SymbolAccess.VParameterDirections Convert(ZenraRo.FunctionBus.ParameterDirection value)
	{
		if (value == ZenraRo.FunctionBus.ParameterDirection.In)
		{
			return Vector.SymbolAccess.VParameterDirections.In;
		}
		if (value == ZenraRo.FunctionBus.ParameterDirection.Out)
		{
			return Vector.SymbolAccess.VParameterDirections.Out;
		}
		// Any other input, including an out-of-range integer cast to the enum, becomes None rather
		// than raising an error.
		return (value == ZenraRo.FunctionBus.ParameterDirection.InOut) ? Vector.SymbolAccess.VParameterDirections.InOut : Vector.SymbolAccess.VParameterDirections.None;
	}

	/// <summary>
	/// Translates a function-bus data type one to one by name, except for the case below.
	/// </summary>
	internal static Vector.SymbolAccess.VVEDataTypes Convert(ZenraRo.FunctionBus.DataTypeType value)
	{
		switch (value)
		{
		case ZenraRo.FunctionBus.DataTypeType.Void:
			return Vector.SymbolAccess.VVEDataTypes.Void;
		case ZenraRo.FunctionBus.DataTypeType.Integer:
			return Vector.SymbolAccess.VVEDataTypes.Integer;
		case ZenraRo.FunctionBus.DataTypeType.Float:
			return Vector.SymbolAccess.VVEDataTypes.Float;
		case ZenraRo.FunctionBus.DataTypeType.String:
			return Vector.SymbolAccess.VVEDataTypes.String;
		case ZenraRo.FunctionBus.DataTypeType.Array:
			return Vector.SymbolAccess.VVEDataTypes.Array;
		case ZenraRo.FunctionBus.DataTypeType.Struct:
			return Vector.SymbolAccess.VVEDataTypes.Struct;
		case ZenraRo.FunctionBus.DataTypeType.Union:
			return Vector.SymbolAccess.VVEDataTypes.Union;
		// The only renamed mapping in this overload: for example, FunctionPrototype becomes
		// VVEDataTypes.Function.
		case ZenraRo.FunctionBus.DataTypeType.FunctionPrototype:
			return Vector.SymbolAccess.VVEDataTypes.Function;
		case ZenraRo.FunctionBus.DataTypeType.Class:
			return Vector.SymbolAccess.VVEDataTypes.Class;
		case ZenraRo.FunctionBus.DataTypeType.PDU:
			return Vector.SymbolAccess.VVEDataTypes.PDU;
		// Unlisted values fall back to None, so callers must treat None as "unrecognised" as well
		// as "no type".
		default:
			return Vector.SymbolAccess.VVEDataTypes.None;
		}
	}

	/// <summary>
	/// Maps the singular VVEDataType to the plural VVEDataTypes member of the same name, with
	/// unlisted values again becoming None.
	/// </summary>
	internal static Vector.SymbolAccess.VVEDataTypes Convert(Vector.SymbolAccess.VVEDataType value)
	{
		switch (value)
		{
		case Vector.SymbolAccess.VVEDataType.Void:
			return Vector.SymbolAccess.VVEDataTypes.Void;
		case Vector.SymbolAccess.VVEDataType.Integer:
			return Vector.SymbolAccess.VVEDataTypes.Integer;
		case Vector.SymbolAccess.VVEDataType.Float:
			return Vector.SymbolAccess.VVEDataTypes.Float;
		case Vector.SymbolAccess.VVEDataType.String:
			return Vector.SymbolAccess.VVEDataTypes.String;
		case Vector.SymbolAccess.VVEDataType.Array:
			return Vector.SymbolAccess.VVEDataTypes.Array;
		case Vector.SymbolAccess.VVEDataType.Struct:
			return Vector.SymbolAccess.VVEDataTypes.Struct;
		case Vector.SymbolAccess.VVEDataType.Union:
			return Vector.SymbolAccess.VVEDataTypes.Union;
		case Vector.SymbolAccess.VVEDataType.Function:
			return Vector.SymbolAccess.VVEDataTypes.Function;
		case Vector.SymbolAccess.VVEDataType.Class:
			return Vector.SymbolAccess.VVEDataTypes.Class;
		case Vector.SymbolAccess.VVEDataType.PDU:
			return Vector.SymbolAccess.VVEDataTypes.PDU;
		default:
			return Vector.SymbolAccess.VVEDataTypes.None;
		}
	}

	/// <summary>
	/// Maps each of the fifteen listed entity kinds to the plural VValueEntityTypes member of the
	/// same name. Any other value yields None.
	/// </summary>
	internal static Vector.SymbolAccess.VValueEntityTypes Convert(Vector.SymbolAccess.VValueEntityType value)
	{
		switch (value)
		{
		case Vector.SymbolAccess.VValueEntityType.Signal:
			return Vector.SymbolAccess.VValueEntityTypes.Signal;
		case Vector.SymbolAccess.VValueEntityType.FunctionCall:
			return Vector.SymbolAccess.VValueEntityTypes.FunctionCall;
		case Vector.SymbolAccess.VValueEntityType.FunctionReturn:
			return Vector.SymbolAccess.VValueEntityTypes.FunctionReturn;
		case Vector.SymbolAccess.VValueEntityType.FunctionDefaults:
			return Vector.SymbolAccess.VValueEntityTypes.FunctionDefaults;
		case Vector.SymbolAccess.VValueEntityType.ServiceAPState:
			return Vector.SymbolAccess.VValueEntityTypes.ServiceAPState;
		case Vector.SymbolAccess.VValueEntityType.ServiceFEPState:
			return Vector.SymbolAccess.VValueEntityTypes.ServiceFEPState;
		case Vector.SymbolAccess.VValueEntityType.EventState:
			return Vector.SymbolAccess.VValueEntityTypes.EventState;
		case Vector.SymbolAccess.VValueEntityType.EventFEP:
			return Vector.SymbolAccess.VValueEntityTypes.EventFEP;
		case Vector.SymbolAccess.VValueEntityType.Pdu:
			return Vector.SymbolAccess.VValueEntityTypes.Pdu;
		case Vector.SymbolAccess.VValueEntityType.PduState:
			return Vector.SymbolAccess.VValueEntityTypes.PduState;
		case Vector.SymbolAccess.VValueEntityType.PduFEP:
			return Vector.SymbolAccess.VValueEntityTypes.PduFEP;
		case Vector.SymbolAccess.VValueEntityType.PduSignal:
			return Vector.SymbolAccess.VValueEntityTypes.PduSignal;
		case Vector.SymbolAccess.VValueEntityType.PduFEPSignal:
			return Vector.SymbolAccess.VValueEntityTypes.PduFEPSignal;
		case Vector.SymbolAccess.VValueEntityType.Field:
			return Vector.SymbolAccess.VValueEntityTypes.Field;
		case Vector.SymbolAccess.VValueEntityType.FieldFEP:
			return Vector.SymbolAccess.VValueEntityTypes.FieldFEP;
		default:
			return Vector.SymbolAccess.VValueEntityTypes.None;
		}
	}

	/// <summary>
	/// Performs the same entity mapping as the previous Convert, but into SymbolFBVEType, where the
	/// Pdu names are upper-cased: PduFEPSignal becomes PDUFEPSignal.
	/// </summary>
	internal static JaldaNex.SymbolFBVEType ToSymbolFBVEType(Vector.SymbolAccess.VValueEntityType value)
	{
		switch (value)
		{
		case Vector.SymbolAccess.VValueEntityType.Signal:
			return JaldaNex.SymbolFBVEType.Signal;
		case Vector.SymbolAccess.VValueEntityType.FunctionCall:
			return JaldaNex.SymbolFBVEType.FunctionCall;
		case Vector.SymbolAccess.VValueEntityType.FunctionReturn:
			return JaldaNex.SymbolFBVEType.FunctionReturn;
		case Vector.SymbolAccess.VValueEntityType.FunctionDefaults:
			return JaldaNex.SymbolFBVEType.FunctionDefaults;
		case Vector.SymbolAccess.VValueEntityType.ServiceAPState:
			return JaldaNex.SymbolFBVEType.ServiceAPState;
		case Vector.SymbolAccess.VValueEntityType.ServiceFEPState:
			return JaldaNex.SymbolFBVEType.ServiceFEPState;
		case Vector.SymbolAccess.VValueEntityType.EventState:
			return JaldaNex.SymbolFBVEType.EventState;
		case Vector.SymbolAccess.VValueEntityType.EventFEP:
			return JaldaNex.SymbolFBVEType.EventFEP;
		case Vector.SymbolAccess.VValueEntityType.Pdu:
			return JaldaNex.SymbolFBVEType.PDU;
		case Vector.SymbolAccess.VValueEntityType.PduState:
			return JaldaNex.SymbolFBVEType.PDUState;
		case Vector.SymbolAccess.VValueEntityType.PduFEP:
			return JaldaNex.SymbolFBVEType.PDUFEP;
		case Vector.SymbolAccess.VValueEntityType.PduSignal:
			return JaldaNex.SymbolFBVEType.PDUSignal;
		case Vector.SymbolAccess.VValueEntityType.PduFEPSignal:
			return JaldaNex.SymbolFBVEType.PDUFEPSignal;
		case Vector.SymbolAccess.VValueEntityType.Field:
			return JaldaNex.SymbolFBVEType.Field;
		case Vector.SymbolAccess.VValueEntityType.FieldFEP:
			return JaldaNex.SymbolFBVEType.FieldFEP;
		// Unlike the Convert overloads, this method has no None fallback, so any unlisted input
		// throws ArgumentException with this message key.
		default:
			throw new ArgumentException("Argument_InvalidValueEntityType");
		}
	}
}
