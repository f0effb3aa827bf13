/*
 * Declares the parameterless delegate type for application quit event handlers.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IApplicationEvents_OnQuitEventHandler();
}
