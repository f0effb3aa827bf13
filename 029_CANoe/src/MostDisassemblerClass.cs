/*
 * Exposes a native COM class to managed code, with all six members extern calls forwarded to the
 * COM object, which does the actual work. Three members take message identifiers or raw data from
 * the caller and return names or parameter lists. The three whose names start with This take no
 * message input, so their results depend on a message held inside the COM object, and nothing in
 * this class supplies that message.
 */
namespace CANoe
{
    /// <summary>
    /// As in MostApplicationFilterClass, ComImport and this Guid let new create the registered COM
    /// object. With ClassInterfaceType.None, callers reach the members through IMostDisassembler
    /// and MostDisassembler.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("C0921F97-0A08-477E-B383-D43BA8AEA47E")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport]
    public class MostDisassemblerClass : IMostDisassembler, MostDisassembler
    {
        /// <summary>
        /// The four numeric identifiers go in by value, and the three names come back as BSTRs that
        /// the marshaler converts to managed strings. The int result is whatever the COM call
        /// returns, and the native object defines its meaning.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        public extern virtual int SymbolicMessageIDComponents([global::System.Runtime.InteropServices.In] int fBlockID, [global::System.Runtime.InteropServices.In] int instanceID, [global::System.Runtime.InteropServices.In] int FunctionID, [global::System.Runtime.InteropServices.In] int opTypeID, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.Out] out string pFBlockName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.Out] out string pFunctionName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.Out] out string pOpTypeName);

        /// <summary>
        /// dataArray is marshaled as a VARIANT, so a managed array passed here is wrapped as a
        /// SAFEARRAY, and the parameter list comes back as a VARIANT converted to a managed object.
        /// When maxParams is omitted, C# compiles the default 65535 into the calling code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public extern virtual object SymbolicParameterList1([global::System.Runtime.InteropServices.In] int dataLength, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray, [global::System.Runtime.InteropServices.In] int maxParams = 65535);

        /// <summary>
        /// Uses the same marshaling and maxParams default as SymbolicParameterList1, with the four
        /// message identifiers passed before dataLength and dataArray.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public extern virtual object SymbolicParameterList2([global::System.Runtime.InteropServices.In] int fBlockID, [global::System.Runtime.InteropServices.In] int instanceID, [global::System.Runtime.InteropServices.In] int FunctionID, [global::System.Runtime.InteropServices.In] int opTypeID, [global::System.Runtime.InteropServices.In] int dataLength, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray, [global::System.Runtime.InteropServices.In] int maxParams = 65535);

        /// <summary>
        /// Returns the numeric identifiers through four out ints rather than a return value. They
        /// describe the COM object's current message and correspond to the inputs that
        /// SymbolicMessageIDComponents takes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        public extern virtual void ThisMessageIDComponents(out int fBlockID, out int instanceID, out int FunctionID, out int opTypeID);

        /// <summary>
        /// Counterpart of SymbolicMessageIDComponents without input identifiers: the three names
        /// are produced for the COM object's current message and returned as BSTR-marshaled
        /// strings, along with the same kind of int result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        public extern virtual int ThisSymbolicMessageIDComponents([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.Out] out string pFBlockName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.Out] out string pFunctionName, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.Out] out string pOpTypeName);

        /// <summary>
        /// Only maxParams is passed, with the same compiled-in default of 65535. The data comes
        /// from the COM object's current message, and the list returns as a VARIANT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public extern virtual object ThisSymbolicParameterList([global::System.Runtime.InteropServices.In] int maxParams = 65535);
    }
}
