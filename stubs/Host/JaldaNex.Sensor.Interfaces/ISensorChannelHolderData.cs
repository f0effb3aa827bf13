// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): ISensorChannelHolderData.
namespace JaldaNex.Sensor.Interfaces
{
    public interface ISensorChannelHolderData
    {
    }
}
