/*
 * Carries a device change to XcpDeviceChanged subscribers: the handle value, the name and the
 * UpdateOnSysVarChanged flag at the time of the change.
 */
namespace ZenraRo.XCPConfigurator.Application
{
    public class XcpDeviceChangedEventArgs
    {
        public uint EcuHandle;
        public string DeviceName;
        public bool UpdateOnSysVarChanged;

        public XcpDeviceChangedEventArgs(uint ecuHandle, string deviceName, bool updateOnSysVarChanged)
        {
            EcuHandle = ecuHandle;
            DeviceName = deviceName;
            UpdateOnSysVarChanged = updateOnSysVarChanged;
        }
    }

}
