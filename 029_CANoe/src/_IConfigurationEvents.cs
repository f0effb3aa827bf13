namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface that ComSourceInterfaces names: the methods
    /// _IConfigurationEvents_SinkHelper implements. No provider gives its interface ID and the code
    /// gives no DispIds, so it is not marked ComImport.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IConfigurationEvents
    {
        void OnClose();
        void OnSystemVariablesDefinitionChanged();
    }

    /// <summary>
    /// Event interface of ConfigurationClass, which declares no event members; none stands here.
    /// </summary>
    [ComVisible(false)]
    public interface _IConfigurationEvents_Event
    {
    }
}
