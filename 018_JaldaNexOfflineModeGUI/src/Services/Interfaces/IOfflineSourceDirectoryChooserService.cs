/*
 * Asks the user to pick a directory and returns its path as a string.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IOfflineSourceDirectoryChooserService
    {
        string LetUserChooseDirectory();
    }
}
