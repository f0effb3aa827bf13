namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    // Interface to to easily show if a channel is online or offline.
    public interface IOnlineStateProvider
    {
        /// <summary>
        /// This is read-only here, unlike IChannelStateManager.IsOnline.
        /// </summary>
        bool Online { get; }
    }
}
