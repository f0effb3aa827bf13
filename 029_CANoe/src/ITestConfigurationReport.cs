/*
 * Declares a COM interface, identified by its Guid, through which managed code reads a test
 * configuration report: its Application and Parent come back as IDispatch objects that the caller
 * must cast or late-bind, and UseJointReport is a read-only flag.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("BC887636-BB88-42E7-911D-97B8D0681467")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface ITestConfigurationReport
    {
        
        [DispId(1)]
        object Application
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(2)]
        object Parent
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(3)]
        bool UseJointReport
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
