/*
 * Adds one more level over ITestConfigurationSettings2 with its own Guid; SetExecutionTime is
 * declared again with new so it fills this interface's vtable slot, still under dispatch id 10.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(4160)]
    [Guid("73138884-E89A-4560-91E4-ABE2A8B4D5AE")]
    [ComImport()]
    public interface ITestConfigurationSettings3 : ITestConfigurationSettings2
    {
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new bool SetExecutionTime([In()] int days, [In()] int hours, [In()] int minutes);
    }
}
