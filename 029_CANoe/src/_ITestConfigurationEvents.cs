namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of this event connection point: the methods
    /// _ITestConfigurationEvents_SinkHelper implements. The Guid is the interface ID that
    /// _ITestConfigurationEvents_EventProvider looks up; the code gives no DispIds for the methods.
    /// </summary>
    [ComImport]
    [Guid("1E0577C8-B62F-43E7-A896-3E171A1BA9DF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITestConfigurationEvents
    {
        void OnStart();
        void OnStop(eStopReason reason);
        void OnVerdictFail();
        void OnVerdictChanged(eVerdictState Verdict);
        void OnVariantsChanged();
    }

    /// <summary>
    /// Event interface served by _ITestConfigurationEvents_EventProvider. The provider implements
    /// its add_ and remove_ pairs as plain methods, so they stand here as methods; a call on a COM
    /// object cast to this interface is routed to the provider method of the same name.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ITestConfigurationEvents), typeof(_ITestConfigurationEvents_EventProvider))]
    public interface _ITestConfigurationEvents_Event
    {
        void add_OnStart(_ITestConfigurationEvents_OnStartEventHandler handler);
        void remove_OnStart(_ITestConfigurationEvents_OnStartEventHandler handler);

        void add_OnStop(_ITestConfigurationEvents_OnStopEventHandler handler);
        void remove_OnStop(_ITestConfigurationEvents_OnStopEventHandler handler);

        void add_OnVerdictFail(_ITestConfigurationEvents_OnVerdictFailEventHandler handler);
        void remove_OnVerdictFail(_ITestConfigurationEvents_OnVerdictFailEventHandler handler);

        void add_OnVerdictChanged(_ITestConfigurationEvents_OnVerdictChangedEventHandler handler);
        void remove_OnVerdictChanged(_ITestConfigurationEvents_OnVerdictChangedEventHandler handler);

        void add_OnVariantsChanged(_ITestConfigurationEvents_OnVariantsChangedEventHandler handler);
        void remove_OnVariantsChanged(_ITestConfigurationEvents_OnVariantsChangedEventHandler handler);
    }
}
