/*
 * Declares an IDispatch-only COM event interface with a single parameterless change notification.
 * It also declares the delegate type that managed handlers use for it.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("9E2F76EE-D239-11D3-85E6-00105A3E017B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _IDatabaseSetupEvents
    {
        
        /// <summary>
        /// Dispatch id 1 is the number the server invokes, and InternalCall leaves the body to the
        /// runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnChange();
    }

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IDatabaseSetupEvents_OnChangeEventHandler();
}
