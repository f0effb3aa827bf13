/*
 * Queries and toggles, per eReportEventId value, whether an event is active in a test
 * configuration report filter; both calls go into the COM object through dispatch ids 6 and 7.
 */
namespace CANoe
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("55217A2D-832D-4768-BAD7-1B6B3D19D9A6")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface ITestConfigurationReportFilterSettings
    {
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsActive([In()] [ComAliasName("CANoe.eReportEventId")] eReportEventId eventId);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActive([In()] [ComAliasName("CANoe.eReportEventId")] eReportEventId eventId, [In()] bool val);
    }
}
