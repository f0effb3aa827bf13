// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): ISentSensorConfigData.
namespace JaldaNex.Sensor.Interfaces
{
    public interface ISentSensorConfigData
    {
    }
}
