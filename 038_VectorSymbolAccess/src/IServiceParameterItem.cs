/*
 * Service parameter item that carries identity, versions, direction, method and field type,
 * technology, a parameter path, message ID, network and node names, flags, dimension upper bounds
 * and event groups. A Clone call returns a new item of the same contract.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IServiceParameterItem : ISymbolItem
	{
        /// <summary>
        /// Clones this service parameter item.
        /// </summary>
        /// <returns>the cloned service parameter item</returns>
        IServiceParameterItem Clone();
		string  LongName { get; }
		uint  ServiceInstanceId { get; }
		uint  MajorVersion { get; }
		uint  MinorVersion { get; }
		/// <summary>
		/// Direction, field type and technology are raw unsigned integers, while the method type
		/// uses an enum.
		/// </summary>
		uint  Direction { get; }
		VServiceMethodType  MethodType { get; }
		uint  FieldType { get; }
		uint  Technology { get; }
		string  FieldOrMethodName { get; }
		string  PackageAndServiceInterface { get; }
		string  ParameterPath { get; }
		uint  MessageId { get; }
		string  Network { get; }
		string  TxNodeName { get; }
		/// <summary>
		/// This flag and the other boolean flags below are each marshaled as one byte.
		/// </summary>
		bool  IsField { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsParameterPathExceeded { [return: MarshalAs(UnmanagedType.U1)] get; }
		string  NetworkName { get; }
		bool  IsMandatory { [return: MarshalAs(UnmanagedType.U1)] get; }
		/// <summary>
		/// The upper bounds are 64-bit signed values held in a list.
		/// </summary>
		IList<long>  DimensionUpperBounds { get; }
		IList<string>  EventGroups { get; }
	}
}
