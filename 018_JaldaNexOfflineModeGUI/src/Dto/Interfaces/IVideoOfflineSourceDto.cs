namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Data transfer object of a video offline source.
    /// </summary>
    public interface IVideoOfflineSourceDto : IFileBasedOfflineSourceDto
    {
    }
}
