/*
 * Supplies a file-format filter string together with a separate int count.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IFileFormatsFilterService
    {
        string GetFileFormatsFilter();

        int GetFileFormatsFilterCount();
    }
}
