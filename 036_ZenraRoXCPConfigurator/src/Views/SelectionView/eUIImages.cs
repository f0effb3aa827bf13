namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    /// <summary>
    /// Indexes of the device images in the tree's image list (ECU, SearchConnection, Connected, Disconnected).
    /// </summary>
    internal enum eUIImages
    {
        RemoteOff = 2,
        RemoteConnecting = 3,
        RemoteOverall = 4,
        RemoteDisconnected = 5
    }
}
