/*
 * Declares COM interfaces through which .NET binds to objects of an unmanaged automation server:
 * one invokes a function with up to ten loosely typed arguments, the others save a configuration.
 * Each interface is dual and dispatchable, so a call can go through its vtable slot or by DispId.
 * Derived interfaces redeclare every inherited member with `new`, in the same order, so their
 * vtable layout repeats the base's before adding anything.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe
{
    [ComImport]
    [Guid("8CCE6464-54AE-11D3-8554-00105A3E017B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICAPLFunction
    {
        /// <summary>
        /// Each argument and the result marshal as a VARIANT. An omitted argument reaches the
        /// server as a missing-parameter VARIANT, so at most ten values can be passed and unused
        /// slots stay unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        object Call([Optional, MarshalAs(UnmanagedType.Struct), In] object p1, [Optional, MarshalAs(UnmanagedType.Struct), In] object p2, [Optional, MarshalAs(UnmanagedType.Struct), In] object p3, [Optional, MarshalAs(UnmanagedType.Struct), In] object p4, [Optional, MarshalAs(UnmanagedType.Struct), In] object p5, [Optional, MarshalAs(UnmanagedType.Struct), In] object p6, [Optional, MarshalAs(UnmanagedType.Struct), In] object p7, [Optional, MarshalAs(UnmanagedType.Struct), In] object p8, [Optional, MarshalAs(UnmanagedType.Struct), In] object p9, [Optional, MarshalAs(UnmanagedType.Struct), In] object p10);
    }
    [ComImport]
    [Guid("A8507FAB-33D6-43C5-B9F5-3B74451A4C41")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICAPLFunction2 : ICAPLFunction
    {
        /// <summary>
        /// Redeclared with the same DispId 3 so this slot comes first in the derived vtable.
        /// Dropping or reordering it would shift the slots and call the wrong method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        new object Call([Optional, MarshalAs(UnmanagedType.Struct), In] object p1, [Optional, MarshalAs(UnmanagedType.Struct), In] object p2, [Optional, MarshalAs(UnmanagedType.Struct), In] object p3, [Optional, MarshalAs(UnmanagedType.Struct), In] object p4, [Optional, MarshalAs(UnmanagedType.Struct), In] object p5, [Optional, MarshalAs(UnmanagedType.Struct), In] object p6, [Optional, MarshalAs(UnmanagedType.Struct), In] object p7, [Optional, MarshalAs(UnmanagedType.Struct), In] object p8, [Optional, MarshalAs(UnmanagedType.Struct), In] object p9, [Optional, MarshalAs(UnmanagedType.Struct), In] object p10);
    }
    [ComImport]
    [Guid("48461813-4502-11D3-8539-00105A3E017B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IConfiguration
    {
        /// <summary>
        /// Name goes as a BSTR. If promptUser is omitted, C# passes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void Save([MarshalAs(UnmanagedType.BStr), Optional, In] string Name, [Optional, In] bool promptUser);
    }
    [ComImport]
    [Guid("0DE679A3-1A8D-4A67-89E6-9947D57D08DF")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IConfiguration2 : IConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        new void Save([MarshalAs(UnmanagedType.BStr), Optional, In] string Name, [Optional, In] bool promptUser);
        /// <summary>
        /// Unlike Save, Name is required here, together with the two integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void SaveAs([MarshalAs(UnmanagedType.BStr), In] string Name, [In] int major, [In] int minor, [Optional, In] bool promptUser);
    }
    [ComImport]
    [Guid("047E335F-4753-4AA9-861C-B160C8C83E0F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IConfiguration3 : IConfiguration2
    {
        /// <summary>
        /// Redeclarations must keep the base order, Save before SaveAs, so the vtable offsets match
        /// the server's layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        new void Save([MarshalAs(UnmanagedType.BStr), Optional, In] string Name, [Optional, In] bool promptUser);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        new void SaveAs([MarshalAs(UnmanagedType.BStr), In] string Name, [In] int major, [In] int minor, [Optional, In] bool promptUser);
    }
}
