using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// The state of the windows: the front end view and the config dialog.
    /// </summary>
    internal class OfflineConfigGuiModel : IOfflineConfigGuiModel
    {
        public OfflineConfigGuiModel(IFrontEndViewState frontEndViewState, IConfigDialogState configDialogState)
        {
            FrontEndViewState = frontEndViewState;
            ConfigDialogState = configDialogState;
        }

        public IFrontEndViewState FrontEndViewState { get; private set; }

        public IConfigDialogState ConfigDialogState { get; private set; }
    }
}
