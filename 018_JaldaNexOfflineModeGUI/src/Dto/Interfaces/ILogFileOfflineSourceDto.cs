namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Data transfer object of a log file offline source.
    /// </summary>
    public interface ILogFileOfflineSourceDto : IFileBasedOfflineSourceDto
    {
    }
}
