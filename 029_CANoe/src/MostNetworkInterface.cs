/*
 * Declares delegate types for handlers of the AMSRx and AMSTx events. Both share one signature:
 * two time integers, source and destination addresses, block, instance and function ids, an
 * operation type, a data length, the payload and a state value. Neither delegate is visible to
 * COM.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// dataArray is typed object and marshalled as UnmanagedType.Struct, that is, as a COM VARIANT.
    /// A handler must therefore inspect its runtime type before use. dataLength arrives as a
    /// separate argument and is not checked against the payload here.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnAMSRxEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time, [System.Runtime.InteropServices.InAttribute()] int sourceAddress, [System.Runtime.InteropServices.InAttribute()] int destinationAddress, [System.Runtime.InteropServices.InAttribute()] int fBlockID, [System.Runtime.InteropServices.InAttribute()] int instanceID, [System.Runtime.InteropServices.InAttribute()] int FunctionID, [System.Runtime.InteropServices.InAttribute()] int opType, [System.Runtime.InteropServices.InAttribute()] int dataLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray, [System.Runtime.InteropServices.InAttribute()] int State);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IMostNetworkInterfaceEvents_OnAMSTxEventHandler([System.Runtime.InteropServices.InAttribute()] int timeHigh, [System.Runtime.InteropServices.InAttribute()] int time, [System.Runtime.InteropServices.InAttribute()] int sourceAddress, [System.Runtime.InteropServices.InAttribute()] int destinationAddress, [System.Runtime.InteropServices.InAttribute()] int fBlockID, [System.Runtime.InteropServices.InAttribute()] int instanceID, [System.Runtime.InteropServices.InAttribute()] int FunctionID, [System.Runtime.InteropServices.InAttribute()] int opType, [System.Runtime.InteropServices.InAttribute()] int dataLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dataArray, [System.Runtime.InteropServices.InAttribute()] int State);
}
