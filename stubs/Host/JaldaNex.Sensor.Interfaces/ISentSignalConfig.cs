// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): ISentSignalConfig.
namespace JaldaNex.Sensor.Interfaces
{
    public interface ISentSignalConfig
    {
    }
}
