// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SentSignalTransmissionTypes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SentSignalTransmissionTypes
    {
        // The part names each region twice; the signal page's list (data, status, serial) picks by index.
        Nibble,
        DataNibbleSignal = Nibble,
        Status,
        StatusNibbleSignal = Status,
        Serial,
        SerialMessage = Serial,
        LSM,
    }
}
