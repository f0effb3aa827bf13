/*
 * Shows the VT7820 module channel through the shared user-value view, passing zero triggers and
 * true so that neither the trigger group nor the FPGA user-value group is built; both per-channel
 * hooks do nothing.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.ApplicationBoards.VT7820
{
    /// <summary>
    /// Property view for the application module channel of the VT7820.
    /// </summary>
    internal class AppBoardPropertyViewVT7820Module : UserValuePropertyView
    {
        public AppBoardPropertyViewVT7820Module(PropertyViewConfig config)
            : base(config, 0, true)
        {
        }

        protected override void HandleSpecificActions(MGUIListViewItem lvi)
        {

        }

        protected override void UpdateSpecificChannelState(IChannelState chState)
        {

        }
    }
}
