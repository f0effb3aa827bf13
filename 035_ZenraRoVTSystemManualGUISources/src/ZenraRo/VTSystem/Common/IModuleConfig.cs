namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// The modules of the rack configuration.
    /// </summary>
    public interface IModuleConfig
    {
        ModuleList ModuleList { get; }
    }
}
