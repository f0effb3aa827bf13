// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SimulationModes.
// The part's mode lists and validators know three modes (NotSimulated 0, Simulated 1, Disabled 2);
// the other names its items and validators use stand for one of them.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SimulationModes
    {
        NotSimulated,
        Simulated,
        Disabled,
        Active = NotSimulated,
        AlwaysResponding = Simulated,
        NoLimit = NotSimulated,
        Sensor = Simulated,
        Stimulation = Simulated,
    }
}
