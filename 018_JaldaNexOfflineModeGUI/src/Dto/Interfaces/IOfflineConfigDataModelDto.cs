namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Data transfer object of the offline config data model.
    /// </summary>
    internal interface IOfflineConfigDataModelDto : IDto
    {
        OfflineSourceMergeMode OfflineSourceMergeMode { get; set; }

        IOfflineSourceRootGroupDto RootGroupDto { get; set; }
    }
}
