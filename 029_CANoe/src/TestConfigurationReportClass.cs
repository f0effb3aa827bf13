/*
 * Declares a managed handle for a COM class whose members have no managed body, so the runtime
 * forwards each call to the registered COM object through interop. Using new on the type creates
 * that object through COM activation under the given GUID. The class implements several report
 * interfaces and also lists an event interface, so callers can read its properties or subscribe to
 * its events.
 */
namespace CANoe
{
    /// <summary>
    /// The event source list is a string separated by nulls that ends in two nulls; subscribing
    /// through the _ITestConfigurationReportEvents_Event members connects a sink to the COM object.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("AB1EE4BF-EB3E-4AF0-96AC-4C4050633EA3")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("CANoe._ITestConfigurationReportEvents\0\0")]
    public class TestConfigurationReportClass : ITestConfigurationReport4, TestConfigurationReport, _ITestConfigurationReportEvents_Event, ITestConfigurationReport
    {
        /// <summary>
        /// Explicit interface implementation: this property is reachable only through an
        /// ITestConfigurationReport reference, and the IDispatch value arrives as a plain object
        /// that callers must cast or call late-bound.
        /// </summary>
        extern object CANoe.ITestConfigurationReport.Application
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        extern object CANoe.ITestConfigurationReport.Parent
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        extern bool CANoe.ITestConfigurationReport.UseJointReport
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
