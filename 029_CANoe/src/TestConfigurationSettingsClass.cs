/*
 * Handle for a COM settings object; its one shown member passes a duration split into days, hours
 * and minutes to the COM object.
 */
namespace CANoe
{
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("242CE8FB-6C01-456C-BAF6-38AFA74F7843")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TestConfigurationSettingsClass : ITestConfigurationSettings4, TestConfigurationSettings
    {
        /// <summary>
        /// The three integers are forwarded unchanged, with no range check on the managed side; the
        /// bool result comes from the COM object, so callers should check it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern bool SetExecutionTime([global::System.Runtime.InteropServices.InAttribute()] int days, [global::System.Runtime.InteropServices.InAttribute()] int hours, [global::System.Runtime.InteropServices.InAttribute()] int minutes);
    }
}
