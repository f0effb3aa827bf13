// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): IPsi5ChannelConfigData.
namespace JaldaNex.Sensor.Interfaces
{
    public interface IPsi5ChannelConfigData
    {
    }
}
