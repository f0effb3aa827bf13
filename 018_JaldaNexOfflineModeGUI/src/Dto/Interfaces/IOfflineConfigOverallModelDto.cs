namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Data transfer object of the overall model (data model and GUI model).
    /// </summary>
    internal interface IOfflineConfigOverallModelDto : IDto
    {
        IOfflineConfigDataModelDto DataModel { get; set; }

        IOfflineConfigGuiModelDto GuiModel { get; set; }
    }
}
