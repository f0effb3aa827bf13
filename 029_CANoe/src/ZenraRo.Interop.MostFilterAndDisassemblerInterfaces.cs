/*
 * Declares two COM interfaces that managed code uses to call native objects: one fills a filter
 * with application events, system messages and raw packets, the other turns numeric message
 * identifiers and data into names and parameter lists. Both are imported, not implemented, so the
 * runtime forwards every call to the wrapped COM object. Arguments and results cross as VARIANTs,
 * 32-bit integers and BSTRs, as the MarshalAs attributes state. The disassembler's parameterless
 * "This" methods read state kept inside the native object.
 */
namespace CANoe
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match an IID the native object accepts, or casting the COM wrapper to this
    /// interface throws InvalidCastException. 4160 is TypeLibTypeFlags.FDual (64) plus
    /// FDispatchable (4096). A dual interface's vtable slots follow declaration order, so
    /// reordering or inserting members sends calls to the wrong native method.
    /// </summary>
    [Guid("04EAB7E4-C61E-450F-93C0-63C4D404CE82")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IMostApplicationFilter
    {
        /// <summary>
        /// Takes and returns nothing, so whatever it resets lives only in the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// All eight arguments travel as VARIANTs. Because of [Optional], a C# caller may leave
        /// some of them out, and Type.Missing is sent in their place. The native side decides what
        /// an absent field means.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddApplicationEvent([In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object sourceAddress, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object destinationAddress, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object fBlockID, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object instanceID, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FunctionID, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object opType, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object telID, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object telLen);
        
        /// <summary>
        /// The DispId has to match the type library for late-bound IDispatch callers. Early-bound
        /// calls use the vtable slot instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSystemMessage([In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object sourceAddress, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object destinationAddress, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object rType);
        
        /// <summary>
        /// Uses the same Optional and VARIANT rules as the other Add methods, with source and
        /// destination first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddRawPacket([In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object sourceAddress, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object destinationAddress, [In, Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object telLen);
    }

    /// <summary>
    /// Follows the same import rules as the filter interface: the GUID selects the IID, 4160 marks
    /// it dual, and member order fixes the vtable slots.
    /// </summary>
    [Guid("640786C6-C75E-4EC3-88AA-DFC243B7D8B1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IMostDisassembler
    {
        /// <summary>
        /// Every input is a plain 32-bit integer and must be supplied. The marshaler copies the
        /// three BSTR outputs into managed strings. The I4 result is passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SymbolicMessageIDComponents([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int fBlockID, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int instanceID, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int FunctionID, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int opTypeID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pFBlockName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pFunctionName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pOpTypeName);
        
        /// <summary>
        /// A managed array passed as dataArray becomes a SAFEARRAY inside the VARIANT, but
        /// dataLength travels separately, so the caller must keep the two consistent. The compiler
        /// bakes the default maxParams into each call site, so SymbolicParameterList1(n, data)
        /// sends 65535.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object SymbolicParameterList1([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int dataLength, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int maxParams = 65535);
        
        /// <summary>
        /// Unlike SymbolicParameterList1, it also takes the four identifiers, the same ones
        /// ThisMessageIDComponents returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object SymbolicParameterList2([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int fBlockID, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int instanceID, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int FunctionID, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int opTypeID, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int dataLength, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int maxParams = 65535);
        
        /// <summary>
        /// Takes no input; the callee fills the four integers through pointers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ThisMessageIDComponents(out int fBlockID, out int instanceID, out int FunctionID, out int opTypeID);
        
        /// <summary>
        /// Does the same job as SymbolicMessageIDComponents, but takes the identifiers from the
        /// native object's state rather than from arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ThisSymbolicMessageIDComponents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pFBlockName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pFunctionName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pOpTypeName);
        
        /// <summary>
        /// Passes only the cap, so ThisSymbolicParameterList() sends 65535.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object ThisSymbolicParameterList([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int maxParams = 65535);
    }
}
