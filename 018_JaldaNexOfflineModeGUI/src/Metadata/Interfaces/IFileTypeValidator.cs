namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Tells the format of a file-based offline source from its content.
    /// </summary>
    public interface IFileTypeValidator
    {
        bool IsAsciiFile(IOfflineSource source);

        bool IsBlfFile(IOfflineSource source);

        bool IsMdfFile(IOfflineSource source);
    }
}
