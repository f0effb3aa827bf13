/*
 * Stored offline source that is given by a directory name and a pattern.
 */
namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Stored image-sequence source.
    /// </summary>
    public interface IImageSequenceOfflineSourceDto : IOfflineSourceDto
    {
        string DirectoryName { get; set; }

        string Pattern { get; set; }
    }
}
