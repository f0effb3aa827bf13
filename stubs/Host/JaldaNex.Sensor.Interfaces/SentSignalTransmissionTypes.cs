// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SentSignalTransmissionTypes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SentSignalTransmissionTypes
    {
        Nibble,
        DataNibbleSignal,
        StatusNibbleSignal,
        Status,
        Serial,
        SerialMessage,
        LSM,
    }
}
