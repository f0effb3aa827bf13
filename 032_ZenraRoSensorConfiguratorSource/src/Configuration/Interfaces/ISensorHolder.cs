using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Interfaces
{
    /// <summary>
    /// Interface for all config item types which can hold sensors.
    /// </summary>
    internal interface ISensorHolder
    {
        /// <summary>
        /// Returns the new sensor already filled with its child items.
        /// </summary>
        ConfigItem AddSensorWithSubitems();
        /// <summary>
        /// Callers should check this before adding a slave.
        /// </summary>
        bool CanAddSlave();
    }
}
