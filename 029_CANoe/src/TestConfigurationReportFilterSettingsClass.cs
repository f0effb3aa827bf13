/*
 * Wraps a COM object that keeps one bool per eReportEventId value. IsActive reads that value and
 * SetActive writes it, and the state lives in the COM object, not in this class.
 */
namespace CANoe
{
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6DFAB307-89D8-4344-BB5B-BF40EEDFAC48")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TestConfigurationReportFilterSettingsClass : ITestConfigurationReportFilterSettings, TestConfigurationReportFilterSettings
    {
        /// <summary>
        /// Dispatched under DispId 6; the enum argument is marshaled to the COM side as its
        /// underlying integer value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern bool IsActive([global::System.Runtime.InteropServices.ComAliasNameAttribute("CANoe.eReportEventId")] [global::System.Runtime.InteropServices.InAttribute()] eReportEventId eventId);

        /// <summary>
        /// The eventId and val arguments are only passed in, and the method returns nothing, so a
        /// failure HRESULT from the COM object surfaces as an exception thrown from this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void SetActive([global::System.Runtime.InteropServices.ComAliasNameAttribute("CANoe.eReportEventId")] [global::System.Runtime.InteropServices.InAttribute()] eReportEventId eventId, [global::System.Runtime.InteropServices.InAttribute()] bool val);
    }
}
