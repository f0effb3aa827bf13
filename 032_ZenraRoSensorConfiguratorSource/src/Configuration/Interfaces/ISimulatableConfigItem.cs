using JaldaNex.Sensor.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Interfaces
{
    /// <summary>
    /// Interface for all config items which can be simulated/stimulated.
    /// </summary>
    public interface ISimulatableConfigItem
    {
        /// <summary>
        /// Any item that has a simulation mode of its own implements this.
        /// </summary>
        SimulationModes SimulationMode { get; set; }
    }
}
