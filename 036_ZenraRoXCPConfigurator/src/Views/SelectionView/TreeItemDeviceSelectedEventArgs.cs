/*
 * Wraps the selected device for handlers. The private setter means only the constructor assigns
 * it, so handlers cannot swap it.
 */
using ZenraRo.XCPConfigurator.Model;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    class TreeItemDeviceSelectedEventArgs : System.EventArgs
    {
        public TreeItemDeviceSelectedEventArgs(VDevice device)
        {
            Device = device;
        }

        /** The selected device. */
        public VDevice Device { get; private set; }
    }
}
