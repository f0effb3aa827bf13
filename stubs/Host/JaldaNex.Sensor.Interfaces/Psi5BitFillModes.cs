// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): Psi5BitFillModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum Psi5BitFillModes
    {
        Position,
    }
}
