namespace JaldaNex.Graphic.ImportDialogFormats
{
    /// <summary>
    /// The namespace of the import dialog's file formats; the code imports it.
    /// </summary>
    internal static class ImportDialogFormatsNamespace
    {
    }
}
