// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SentPolarityModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SentPolarityModes
    {
        Low,
        High,
    }
}
