// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): IPsi5SensorConfigData.
namespace JaldaNex.Sensor.Interfaces
{
    public interface IPsi5SensorConfigData
    {
    }
}
