/*
 * Asks the user for the path of a channel mapping file, with separate calls for import and export.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IChannelMappingFileChooserService
    {
        string LetUserChooseChannelMappingFileToImport();
        string LetUserChooseChannelMappingFileToExport();
    }
}
