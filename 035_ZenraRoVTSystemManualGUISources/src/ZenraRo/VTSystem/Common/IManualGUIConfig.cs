namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// The manual GUI's own part of the rack configuration (stored with the configuration).
    /// </summary>
    public interface IManualGUIConfig
    {
        /// <summary>
        /// The rack arrangement as the GUI serialized it.
        /// </summary>
        string SerializedConfig { get; set; }

        bool FlipRackOrder { get; set; }
    }
}
