/*
 * Groups the front-end view state and the configuration dialog state.
 */
namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IOfflineConfigGuiModel
    {
        IFrontEndViewState FrontEndViewState { get; }

        IConfigDialogState ConfigDialogState { get; }
    }
}
