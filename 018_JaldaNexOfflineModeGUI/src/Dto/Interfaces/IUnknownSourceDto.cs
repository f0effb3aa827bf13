namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Stored offline source of a type this build cannot resolve.
    /// </summary>
    public interface IUnknownSourceDto : IOfflineSourceDto
    {
    }
}
