// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): ISentChannelConfigData.
namespace JaldaNex.Sensor.Interfaces
{
    public interface ISentChannelConfigData
    {
    }
}
