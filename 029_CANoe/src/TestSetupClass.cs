/*
 * Handle for a COM test setup object with a single save call, which the runtime forwards through
 * COM interop.
 */
namespace CANoe
{
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("8A1857E6-0CFF-49FD-ACF3-F5A6014D6BDD")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TestSetupClass : ITestSetup, TestSetup
    {
        /// <summary>
        /// promptUser is an optional VARIANT; leaving it out in C# passes Type.Missing, and the COM
        /// object decides what that means.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void SaveAll([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object promptUser);
    }
}
