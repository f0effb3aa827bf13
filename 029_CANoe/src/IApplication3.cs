/*
 * Declares two COM interfaces that the .NET runtime binds to an external automation object, so C#
 * code can drive it through typed methods. None of the members has a body; the runtime turns each
 * call into a COM call. IApplication3 extends IApplication2, and IApplication4 extends
 * IApplication3. Both declare the same five members with the same dispatch IDs, so a caller
 * holding either interface reaches the same native members. Strings go across as BSTRs, objects
 * come back as IDispatch pointers, and a missing optional argument is left for the COM server to
 * handle.
 */
using System;
using System.Runtime.InteropServices;

namespace CANoe
{
    /// <summary>
    /// 4160 is FDispatchable (4096) plus FDual (64), so the interface can be called both through
    /// IDispatch by DispId and early-bound through its vtable. ComImport with this Guid makes the
    /// runtime query the COM object for that interface ID on cast.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(4160)]
    [global::System.Runtime.InteropServices.Guid("BC190DA3-8645-4a14-BEE8-CE0486609043")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IApplication3 : IApplication2
    {
        /// <summary>
        /// InternalCall means the runtime supplies the implementation, and the call is forwarded to
        /// the COM object. The DispId gives the identity for late binding, while declaration order
        /// sets the vtable slot for early binding, so reordering these members changes which native
        /// method runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        void Quit();

        /// <summary>
        /// Both flags are marked Optional. A C# caller may leave them out, and each omitted bool
        /// then arrives as false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        void New([global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In] bool autoSave, [global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In] bool promptUser);

        /// <summary>
        /// config is marshalled as a BSTR; the two flags behave as in New.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        void Open([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string config, [global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In] bool autoSave, [global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In] bool promptUser);

        /// <summary>
        /// SpecialName together with the get_ prefix makes this a parameterised property getter
        /// rather than a plain method. The result is marshalled as an IDispatch pointer and reaches
        /// C# as a late-bound object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(14)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_Simulation([global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string typeParam);

        /// <summary>
        /// The optional argument is marshalled as a VARIANT (UnmanagedType.Struct on object), so
        /// any VARIANT-compatible value, or nothing, may be passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(23)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_Networks([global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object typeParam);
    }
    /// <summary>
    /// IApplication4 repeats the same flags and members as IApplication3 under a different
    /// interface ID. Casting the COM object to it succeeds only if the object answers a query for
    /// this Guid.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(4160)]
    [global::System.Runtime.InteropServices.Guid("7f4af1b3-4cd9-495f-bd15-f95bd03a2516")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IApplication4 : IApplication3
    {
        /// <summary>
        /// Same DispId and order as in IApplication3, so both interfaces map this member to the
        /// same dispatch entry.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        void Quit();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        void New([global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In] bool autoSave, [global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In] bool promptUser);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        void Open([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string config, [global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In] bool autoSave, [global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In] bool promptUser);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(14)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_Simulation([global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string typeParam);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.InteropServices.DispId(23)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_Networks([global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object typeParam);
    }
}
