using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Data transfer object of the offline config GUI model.
    /// </summary>
    internal interface IOfflineConfigGuiModelDto : IDto
    {
        IFrontEndViewState FrontEndViewState { get; set; }

        IConfigDialogState ConfigDialogState { get; set; }
    }
}
