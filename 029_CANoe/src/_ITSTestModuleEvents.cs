namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods _ITSTestModuleEvents_SinkHelper
    /// implements. The Guid is the interface ID that _ITSTestModuleEvents_EventProvider looks up;
    /// the code gives no DispIds for the methods.
    /// </summary>
    [ComImport]
    [Guid("C6DB40F8-210C-40E2-A950-FCF23AF2BE62")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITSTestModuleEvents
    {
        void OnStart();
        void OnStop(eTestModuleStopReason reason);
        void OnVerdictFail();
        void OnReportGenerated(bool success, string sourceFullName, string generatedFullName);
        void OnPause();
    }

    /// <summary>
    /// Event interface served by _ITSTestModuleEvents_EventProvider. The provider implements its
    /// add_ and remove_ pairs as plain methods, so they stand here as methods; a call on a COM
    /// object cast to this interface is routed to the provider method of the same name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ITSTestModuleEvents), typeof(_ITSTestModuleEvents_EventProvider))]
    public interface _ITSTestModuleEvents_Event
    {
        void add_OnStart(_ITSTestModuleEvents_OnStartEventHandler handler);
        void remove_OnStart(_ITSTestModuleEvents_OnStartEventHandler handler);

        void add_OnStop(_ITSTestModuleEvents_OnStopEventHandler handler);
        void remove_OnStop(_ITSTestModuleEvents_OnStopEventHandler handler);

        void add_OnVerdictFail(_ITSTestModuleEvents_OnVerdictFailEventHandler handler);
        void remove_OnVerdictFail(_ITSTestModuleEvents_OnVerdictFailEventHandler handler);

        void add_OnReportGenerated(_ITSTestModuleEvents_OnReportGeneratedEventHandler handler);
        void remove_OnReportGenerated(_ITSTestModuleEvents_OnReportGeneratedEventHandler handler);

        void add_OnPause(_ITSTestModuleEvents_OnPauseEventHandler handler);
        void remove_OnPause(_ITSTestModuleEvents_OnPauseEventHandler handler);
    }

    [ComVisible(false)]
    public delegate void _ITSTestModuleEvents_OnReportGeneratedEventHandler(bool success, string sourceFullName, string generatedFullName);
}
