/*
 * Gives config items a readable Name and a way to request a rename.
 */
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;
using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;


namespace ZenraRo.SensorConfigurator.Source.Configuration.Interfaces
{
    internal interface INamedConfigItem
    {
        /// <summary>
        /// General name of a config object
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Returns nothing, so a caller must read Name afterwards to learn which name was actually
        /// applied.
        /// </summary>
        void TryChangeName(string newName, bool allowFallback);
    }
}
