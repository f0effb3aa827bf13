using ZenraRo.XCPConfigurator.Model;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    /// <summary>
    /// Raised from the tree's context menu for the selected device.
    /// </summary>
    internal class TreeItemDeviceImportingSettingsEventArgs : System.EventArgs
    {
        public TreeItemDeviceImportingSettingsEventArgs(VDevice device)
        {
            Device = device;
        }

        /** The selected device. */
        public VDevice Device { get; private set; }
    }
}
