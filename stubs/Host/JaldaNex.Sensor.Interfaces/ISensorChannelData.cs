// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): ISensorChannelData.
namespace JaldaNex.Sensor.Interfaces
{
    public interface ISensorChannelData
    {
    }
}
