namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// The configuration of the rack system that the runtime hands to the manual GUI.
    /// </summary>
    public interface IVTSConfig
    {
        IManualGUIConfig ManualGUIConfig { get; }

        IModuleConfig ModuleConfig { get; }
    }
}
