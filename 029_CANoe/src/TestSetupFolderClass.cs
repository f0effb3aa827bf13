/*
 * Handle for a COM test setup folder object with a single ExecuteAll call that takes no arguments,
 * forwarded to the COM object.
 */
namespace CANoe
{
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("490B8989-674D-46BF-9D6E-6B093C138377")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TestSetupFolderClass : ITestSetupFolder, TestSetupFolder
    {
        /// <summary>
        /// Shares the name and DispId 7 with TestEnvironmentClass.ExecuteAll but sits on a separate
        /// COM class, so each call goes to its own COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void ExecuteAll();
    }
}
