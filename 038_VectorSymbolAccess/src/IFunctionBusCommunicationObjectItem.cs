/*
 * Communication-object item exposing its type, usage, role, side and orientation flags, plus All
 * and Any tests against a functional end point filter.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusCommunicationObjectItem : ISymbolItem
	{
		VCOType  ObjectType { get; }
		VCOUsageType  UsageType { get; }
		/// <summary>
		/// Both tests take only the filter as input and return a boolean marshaled as one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool  All(IFunctionBusFunctionalEndPointFilter  filter);
		[return: MarshalAs(UnmanagedType.U1)]
		bool  Any(IFunctionBusFunctionalEndPointFilter  filter);
		bool  IsServiceOriented { [return: MarshalAs(UnmanagedType.U1)] get; }
		VCORole  Role { get; }
		VCOSide  Side { get; }
		bool  IsFieldOriented { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsMappedSemanticSignal { [return: MarshalAs(UnmanagedType.U1)] get; }
	}
}
