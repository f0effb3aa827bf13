namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Exporter members that ExporterClass declares. No interface ID is given by this code, so the
    /// interface is not marked ComImport.
    /// </summary>
    public interface IExporter3
    {
        [DispId(8)]
        void Save([Optional][In] bool noPromptUser);

        [DispId(9)]
        void Load();
    }
}
