/*
 * Declares a COM event interface with two audio notifications, mute and volume. It also declares
 * one matching delegate type per notification, so managed handlers can subscribe to each. Every
 * notification carries two time integers, a line selector and one integer value.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// TypeLibType 4096 marks the interface as dispatchable, and InterfaceType 2 makes it a pure
    /// IDispatch interface. Because it is ComImport, the Guid must match the interface id the COM
    /// server declares, or the interface cannot be obtained.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("9E8E090A-ED0B-4CE8-BCA3-499856FAEA28")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _IAudioInterfaceEvents
    {
        
        /// <summary>
        /// IDispatch::Invoke uses dispatch ids 1 and 2 to pick the method. They must stay in step
        /// with the server's numbering, whatever the declaration order. InternalCall leaves the
        /// body to the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMute([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CANoe.eMostLineInOut")] eMostLineInOut lineInOut, [System.Runtime.InteropServices.InAttribute()] int Mute);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnVolume([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CANoe.eMostLineInOut")] eMostLineInOut lineInOut, [System.Runtime.InteropServices.InAttribute()] int Volume);
    }

    /// <summary>
    /// The parameter list repeats OnMute exactly, so a handler of this type fits that notification.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IAudioInterfaceEvents_OnMuteEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CANoe.eMostLineInOut")] eMostLineInOut lineInOut, [System.Runtime.InteropServices.InAttribute()] int Mute);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IAudioInterfaceEvents_OnVolumeEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CANoe.eMostLineInOut")] eMostLineInOut lineInOut, [System.Runtime.InteropServices.InAttribute()] int Volume);
}
