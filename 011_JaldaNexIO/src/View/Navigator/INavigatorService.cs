/*
 * Device-list operations: adding a config per hardware kind, removing, disabling, reordering and
 * switching a device's ConfigType.
 */
namespace JaldaNex.IO.View.Navigator
{
    internal interface INavigatorService
    {
        void AddIOCabConfig();
        void AddIOPiggyConfig();
        void AddVN1600Config(VN1600Variant variant);
        void RemoveAllDevices();
        void DisableAllDevices();
        void RemoveCurrentDevice();
        IIOConfiguration GetCurrentConfig();
        void ChangeDeviceMode(object sender, ConfigType mode);
        void ReorderDevice(int fromNode, int toNode);
    }
}
