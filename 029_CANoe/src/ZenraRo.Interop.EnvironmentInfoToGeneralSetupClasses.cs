/*
 * Declares managed wrappers for COM classes and one dual COM interface, so that callers can create
 * the COM objects and call their members through the runtime's interop layer. Each type is marked
 * ComImport with a Guid that identifies the COM type it maps to. Its extern InternalCall methods
 * have no managed body, so the runtime forwards every call to the underlying COM object. DispId
 * values tie each method to a dispatch member number, and late-bound calls reach a member only
 * through that number.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace CANoe
{
    /// <summary>
    /// FCanCreate lets callers create this COM class. ClassInterfaceType.None means no class
    /// interface is generated, so members are reached through the interfaces it implements.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("28978A11-8FA3-11D4-86C5-00105A3E017B")]
    public class EnvironmentInfoClass : IEnvironmentInfo, EnvironmentInfo
    {
        /// <summary>
        /// The VARIANT result arrives as a plain object, so callers must check its runtime type
        /// before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(6)]
        public virtual extern object GetInfo();
    }
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("43E268FF-FE9E-404E-BB8D-918059BE3E25")]
    [global::System.Reflection.DefaultMember("Sources")]
    [global::System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport]
    public class ExporterClass : IExporter3, Exporter
    {
        /// <summary>
        /// Because noPromptUser is Optional, a late-bound caller may omit it.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([Optional][In] bool noPromptUser);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void Load();
    }
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("BBFE8AE2-AB1A-4306-8B94-49B4DA8ADF9C")]
    public class FDXControlClass : IFDXControl, FDXControl
    {
        /// <summary>
        /// The BSTR result is marshaled into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string WriteEditorConfig();
    }
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("48461817-4502-11D3-8539-00105A3E017B")]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("CANoe._IGeneralSetupEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport]
    public class GeneralSetupClass : IGeneralSetup7, GeneralSetup, _IGeneralSetupEvents_Event
    {
        /// <summary>
        /// get_Channels and set_Channels share DispId 6 and SpecialName, so together they form the
        /// getter and setter of one property indexed by bus type. pCount is the value being
        /// assigned.
        /// </summary>
        [SpecialName]
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Channels([In][ComAliasName("CANoe.eBusType")] eBusType busTypeParam);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_Channels([In][ComAliasName("CANoe.eBusType")] eBusType busTypeParam, [In] int pCount);
    }
    [global::System.Runtime.InteropServices.Guid("0B764757-2F83-4493-A185-E4AA29BD8EEF")]
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [global::System.Reflection.DefaultMember("Name")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IAdditionalDescription
    {
        /// <summary>
        /// If windows is left out, it defaults to cAllWindows, so every window kind is opened.
        /// CloseWindows uses the same default.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenWindows([ComAliasName("CANoe.eDiagnosticWindowType")][In] eDiagnosticWindowType windows = eDiagnosticWindowType.cAllWindows);
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseWindows([ComAliasName("CANoe.eDiagnosticWindowType")][In] eDiagnosticWindowType windows = eDiagnosticWindowType.cAllWindows);
    }
}
