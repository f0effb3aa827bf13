namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    /// <summary>
    /// This class provides access to the static global settings of the Modulemanager.
    /// </summary>
    public class GlobalSettings
    {
        /// <summary>
        /// Defines the read-only mode of the Modulemanager.
        /// </summary>
        public static bool IsReadonlyMode { get; set; }
    }
}
