namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// Direction of the frames recorded on a channel.
    /// </summary>
    public enum TransmissionMode
    {
        Unspecified,
        Send,
        Receive,
        SendAndReceive
    }
}
