// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SimulationModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SimulationModes
    {
        NotSimulated,
        Simulated,
        Disabled,
        Active,
        AlwaysResponding,
        NoLimit,
        Sensor,
        Stimulation,
    }
}
