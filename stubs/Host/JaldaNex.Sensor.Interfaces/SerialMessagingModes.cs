// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SerialMessagingModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SerialMessagingModes
    {
        Mode12Bit,
    }
}
