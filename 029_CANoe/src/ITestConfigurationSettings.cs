/*
 * Sets a test configuration's execution time from separate day, hour and minute counts in a single
 * COM call that returns a bool.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("8D16877F-6BB0-4149-AD69-E44F6FBB330C")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface ITestConfigurationSettings
    {
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SetExecutionTime([In()] int days, [In()] int hours, [In()] int minutes);
    }
}
