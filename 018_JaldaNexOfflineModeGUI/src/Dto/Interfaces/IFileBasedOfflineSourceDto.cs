namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Stored offline source read from one file.
    /// </summary>
    public interface IFileBasedOfflineSourceDto : IOfflineSourceDto
    {
        string FileName { get; set; }
    }
}
