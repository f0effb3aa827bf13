/*
 * Writes a TData to a named file and reads a TData back from one.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IExportImportService<TData>
    {
        void Export(TData data, string fileName);

        TData Import(string fileName);
    }
}
