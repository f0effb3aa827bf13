// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): Psi5ChannelModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum Psi5ChannelModes
    {
        Asynchronous,
        PWM,
    }
}
