using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Interfaces
{
    /// <summary>
    /// Interface for all config item types which can hold signals.
    /// </summary>
    internal interface ISignalHolder
    {
        /// <summary>
        /// Returns the signal as a plain ConfigItem, so callers need not know the concrete signal
        /// type.
        /// </summary>
        ConfigItem AddSignalUntyped();
    }
}
