using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.PresetManagement
{
    /// <summary>
    /// A channel preset: the embedded XML file a new channel is imported from, and its use case.
    /// </summary>
    internal class Preset
    {
        /// <summary>
        /// The embedded XML file of the preset; null for an empty preset.
        /// </summary>
        public ResourceFile PresetResourceFile { get; set; }

        /// <summary>
        /// The use case the preset is meant for.
        /// </summary>
        public UseCases UseCase { get; set; }
    }
}
