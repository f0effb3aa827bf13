/*
 * Opens a folder in the file explorer, optionally with a given file marked.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IWindowsExplorerService
    {
        void OpenDirectory(string directory);

        void OpenDirectoryAndMarkFile(string filePath);
    }
}
