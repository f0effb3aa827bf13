/*
 * Extends the general symbol filter with system variable settings, which implementations read when
 * choosing which variables pass.
 */
using System.Runtime.InteropServices;
namespace Vector.SymbolAccess
{
    /// <summary>
    /// Filter for system variables by namespace, data type and access.
    /// </summary>
    public interface ISysVarFilter : ISymbolFilter
    {
        string Namespace { get; set; }
        VSysVarDataType DataType { get; set; }
        VSysVarAccessType AccessType { get; set; }
        VSysVarAnlyzLocalMode AnlyzLocalMode { get; set; }
        /// <summary>
        /// MarshalAs U1 passes these Booleans across interop as one byte instead of the wider
        /// default form.
        /// </summary>
        bool ValueTableMode { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        bool InsertLatestForValueSequences { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
    }
}
