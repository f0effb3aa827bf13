// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): ISensorConfigurationData.
namespace JaldaNex.Sensor.Interfaces
{
    public interface ISensorConfigurationData
    {
    }
}
