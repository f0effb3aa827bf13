/*
 * Top of the settings chain, deriving from ITestConfigurationSettings3; its redeclared
 * SetExecutionTime takes this interface's own vtable slot and shares dispatch id 10 with every
 * earlier level.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(4160)]
    [Guid("369D42D9-095C-402E-82B7-DE421D0CC79C")]
    [ComImport()]
    public interface ITestConfigurationSettings4 : ITestConfigurationSettings3
    {
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new bool SetExecutionTime([In()] int days, [In()] int hours, [In()] int minutes);
    }
}
