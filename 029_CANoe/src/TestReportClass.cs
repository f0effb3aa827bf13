/*
 * Handle for a COM test report object that also raises the events of _ITestReportEvents. It offers
 * two report calls, one of them named as asynchronous.
 */
namespace CANoe
{
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("FF4EDCF9-6020-410C-8A41-915499F8818E")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("CANoe._ITestReportEvents\0\0")]
    public class TestReportClass : ITestReport5, TestReport, _ITestReportEvents_Event
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void GenerateReport();

        /// <summary>
        /// The method returns void, so its result does not tell the caller when generation
        /// finishes; GenerateReport is the counterpart under DispId 10.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void GenerateReportAsync();
    }
}
