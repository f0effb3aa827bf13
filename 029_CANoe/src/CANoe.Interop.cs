/*
 * Managed wrappers for COM classes, created through their class GUIDs. The methods have no managed
 * bodies; the runtime forwards each call to the COM object by its dispatch ID. PanelSetupClass can
 * also raise the events described by _IPanelSetupEvents. ReportFilterSettingsClass reads and sets,
 * for each report event id, whether it is active.
 */
namespace CANoe {
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("2FCA3564-CDA6-11D3-85E1-00105A3E017B")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("CANoe._IPanelSetupEvents\0\0")]
    public partial class PanelSetupClass : IPanelSetup3, PanelSetup, _IPanelSetupEvents_Event {
        
        /// <summary>
        /// The call carries no arguments and no result, and reaches the COM object as dispatch ID
        /// 4, so that ID must match the type library entry.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void SavePositions();
    }
}
namespace CANoe {
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("983EBD87-85F5-43D4-80AC-4874EC515083")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public partial class ReportFilterSettingsClass : IReportFilterSettings2, ReportFilterSettings {
        /// <summary>
        /// The event id is passed in only, typed by its COM alias, and the COM object's boolean
        /// answer comes back as dispatch ID 6.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern bool IsActive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.ComAliasNameAttribute("CANoe.eReportEventId")] eReportEventId eventId);
        
        /// <summary>
        /// Dispatch ID 7 takes the same event id that IsActive reads, plus the new flag; both are
        /// in-only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void SetActive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.ComAliasNameAttribute("CANoe.eReportEventId")] eReportEventId eventId, [global::System.Runtime.InteropServices.InAttribute()] bool val);
    }
}
