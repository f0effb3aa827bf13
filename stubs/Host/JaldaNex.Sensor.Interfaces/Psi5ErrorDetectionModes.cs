// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): Psi5ErrorDetectionModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum Psi5ErrorDetectionModes
    {
        Parity,
        Crc,
    }
}
