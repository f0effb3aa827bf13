namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Where a file stands among the files a recording was split into.
    /// </summary>
    public interface ISplittingInfo
    {
        string RecorderId { get; set; }

        string GroupId { get; set; }

        long OrderField { get; set; }

        long? IndexField { get; set; }
    }
}
