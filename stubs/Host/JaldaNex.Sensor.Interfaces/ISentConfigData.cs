// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): ISentConfigData.
namespace JaldaNex.Sensor.Interfaces
{
    public interface ISentConfigData
    {
    }
}
