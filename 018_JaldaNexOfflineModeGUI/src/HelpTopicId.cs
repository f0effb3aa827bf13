namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// Help topics of the offline mode window and its config pages.
    /// </summary>
    public enum HelpTopicId
    {
        OfflineModeWindow,
        FlowControl,
        ChannelMapping,
        BreakConditions
    }
}
