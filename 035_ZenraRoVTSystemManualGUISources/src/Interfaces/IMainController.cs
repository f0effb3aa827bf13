/*
 * Declares calls to refresh views, cycle times and the code generator, allow or block zooming,
 * open help, and pass on an IChannelState.
 */
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    public interface IMainController
    {
        void OnHelpRequested(bool generalHelp);
        void RefreshCodeGenerator();
        void RefreshCycleTimes();
        void RefreshViews();        
        void SetZoomInAllowed(bool allowed);        
        void SetZoomOutAllowed(bool allowed);
        void UpdateChannelState(IChannelState channelState);
    }

}
