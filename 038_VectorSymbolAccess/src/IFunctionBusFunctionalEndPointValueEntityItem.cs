using System.Runtime.InteropServices;
namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of a Function Bus end point.
    /// </summary>
    public interface IFunctionBusFunctionalEndPointValueEntityItem : IFunctionBusValueEntityItem
    {
        VFEPRole Role { get; }
        bool IsServiceOriented { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool IsFieldOriented { [return: MarshalAs(UnmanagedType.U1)] get; }
        bool IsMappedSemanticSignal { [return: MarshalAs(UnmanagedType.U1)] get; }
    }
}
