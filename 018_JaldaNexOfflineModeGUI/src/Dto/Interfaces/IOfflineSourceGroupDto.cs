namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Stored offline source group.
    /// </summary>
    internal interface IOfflineSourceGroupDto : IOfflineSourceDto
    {
        OfflineSourceDtoList OfflineSources { get; set; }
    }
}
