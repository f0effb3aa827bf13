/*
 * Opens the offline-mode configuration dialog and switches whether it allows editing.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IConfigDialogService
    {
        void LetUserConfigureOfflineMode();

        void SetIsEditable(bool editable);
    }
}
