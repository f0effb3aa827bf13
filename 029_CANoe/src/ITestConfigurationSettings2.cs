/*
 * Extends ITestConfigurationSettings under a new Guid, redeclaring SetExecutionTime because a
 * ComImport interface's vtable lists only the members it declares itself; the dispatch id stays
 * 10.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(4160)]
    [Guid("32D8C5C4-4E98-4D35-85E8-4FFFBFD0B7C5")]
    [ComImport()]
    public interface ITestConfigurationSettings2 : ITestConfigurationSettings
    {
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new bool SetExecutionTime([In()] int days, [In()] int hours, [In()] int minutes);
    }
}
