// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): ISensorConfig.
namespace JaldaNex.Sensor.Interfaces
{
    public interface ISensorConfig
    {
    }
}
