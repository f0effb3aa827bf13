namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Stored root group of the offline sources.
    /// </summary>
    internal interface IOfflineSourceRootGroupDto : IOfflineSourceGroupDto
    {
    }
}
