// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SentCrcModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SentCrcModes
    {
        Legacy,
        RecommendedPractice,
    }
}
