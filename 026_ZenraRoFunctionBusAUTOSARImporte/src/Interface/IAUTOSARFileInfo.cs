namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Additional information of a given AUTOSAR file
    /// </summary>
    public interface IAUTOSARFileInfo
    {
        /// <summary>
        /// The version of the AUTOSAR file e.g. V3.2.2
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Path to the AUTOSAR file
        /// </summary>
        string Path { get; }
    }
}
