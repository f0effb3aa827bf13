/*
 * Drives a test environment, a kind of ITestSetupFolder, through COM: it can run everything it
 * contains, save it, or save it under a new name together with major and minor numbers.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(4160)]
    [Guid("C7616799-F96E-4D03-861E-A7577ECB6741")]
    [ComImport()]
    public interface ITestEnvironment : ITestSetupFolder
    {
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteAll();
        
        /// <summary>
        /// Both arguments are marshalled as VARIANTs and may be omitted, which leaves their
        /// handling to the COM server.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Name, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object promptUser);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] int major, [In()] int minor, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object promptUser);
    }
}
