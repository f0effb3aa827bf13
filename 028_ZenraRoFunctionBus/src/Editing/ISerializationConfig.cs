/*
 * Serialization settings built on IContextConfig: DataType, CO and FEP with plain get/set.
 * Alongside them are length field sizes for arrays, structs, unions and strings, an overall length
 * field bit length, alignment, byte order, union selector size and a BOM flag. Every one of these
 * non-reference members also has a Change method.
 */
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.Editing
{
    public interface ISerializationConfig : ZenraRo.FunctionBus.ISerializationConfig, IContextConfig 
    {		
		IDataType DataType
		{ 
			get; 
			set;			
		}		
		
		ICommunicationObject CO
		{ 
			get; 
			set;			
		}		
		
		IFunctionalEndPoint FEP
		{ 
			get; 
			set;			
		}		
		
		/// <summary>
		/// This uint stands apart from the four per-kind LengthFieldSize members below. The
		/// contract links none of them.
		/// </summary>
		uint LengthFieldBitLength
		{ 
			get; 
			set;			
		}
		
		void ChangeLengthFieldBitLength(uint value);
		
		uint ArrayLengthFieldSize
		{ 
			get; 
			set;			
		}
		
		void ChangeArrayLengthFieldSize(uint value);
		
		uint StructLengthFieldSize
		{ 
			get; 
			set;			
		}
		
		void ChangeStructLengthFieldSize(uint value);
		
		uint UnionLengthFieldSize
		{ 
			get; 
			set;			
		}
		
		void ChangeUnionLengthFieldSize(uint value);
		
		uint StringLengthFieldSize
		{ 
			get; 
			set;			
		}
		
		void ChangeStringLengthFieldSize(uint value);
		
		uint Alignment
		{ 
			get; 
			set;			
		}
		
		void ChangeAlignment(uint value);
		
		ByteOrderType ByteOrder
		{ 
			get; 
			set;			
		}
		
		void ChangeByteOrder(ByteOrderType value);
		
		uint UnionSelectorFieldSize
		{ 
			get; 
			set;			
		}
		
		void ChangeUnionSelectorFieldSize(uint value);
		
		/// <summary>
		/// Marshaled as one byte, like the other bool members in these interfaces.
		/// </summary>
		bool BOM
		{ 
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeBOM([MarshalAs (UnmanagedType.U1)] bool value);
	}
}
