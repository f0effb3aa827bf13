/*
 * Declares four parameterless delegate types for measurement handlers: init, start, stop and exit.
 * They carry no data, so a handler learns only that the event fired.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IMeasurementEvents_OnExitEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IMeasurementEvents_OnInitEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IMeasurementEvents_OnStartEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IMeasurementEvents_OnStopEventHandler();
}
