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
        void OnStop(eTestModuleStopReason A_1);
        void OnVerdictFail();
        void OnReportGenerated(bool A_1, string A_2, string A_3);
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
        void add_OnStart(_ITSTestModuleEvents_OnStartEventHandler A_1);
        void remove_OnStart(_ITSTestModuleEvents_OnStartEventHandler A_1);

        void add_OnStop(_ITSTestModuleEvents_OnStopEventHandler A_1);
        void remove_OnStop(_ITSTestModuleEvents_OnStopEventHandler A_1);

        void add_OnVerdictFail(_ITSTestModuleEvents_OnVerdictFailEventHandler A_1);
        void remove_OnVerdictFail(_ITSTestModuleEvents_OnVerdictFailEventHandler A_1);

        void add_OnReportGenerated(_ITSTestModuleEvents_OnReportGeneratedEventHandler A_1);
        void remove_OnReportGenerated(_ITSTestModuleEvents_OnReportGeneratedEventHandler A_1);

        void add_OnPause(_ITSTestModuleEvents_OnPauseEventHandler A_1);
        void remove_OnPause(_ITSTestModuleEvents_OnPauseEventHandler A_1);
    }

    [ComVisible(false)]
    public delegate void _ITSTestModuleEvents_OnReportGeneratedEventHandler(bool A_1, string A_2, string A_3);
}
