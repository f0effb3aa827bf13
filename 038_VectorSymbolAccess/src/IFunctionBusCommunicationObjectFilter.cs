/*
 * Filter contract with settable communication-object, accessor and binding type criteria.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusCommunicationObjectFilter : ISymbolFilter
	{
		VCOTypes  COTypes { get; set;}
		VAccessorTypes  AccessorTypes { get; set;}
		VBindingTypes  BindingTypes { get; set;}
		/// <summary>
		/// Switches sub communication objects on or off, marshaled as a one-byte boolean in both
		/// directions.
		/// </summary>
		bool  AllowSubCommunicationObjects { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set;}
	}
}
