using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    /// <summary>
    /// This interface is used to update the channel state internally.
    /// </summary>
    public interface IChannelUpdateReceiver
    {
        /// <summary>
        /// This method is called to update the channel state internally.
        /// </summary>
        /// <param name="channelState">The new channel state.</param>
        void UpdateChannelState(IChannelState channelState);
   }

}
