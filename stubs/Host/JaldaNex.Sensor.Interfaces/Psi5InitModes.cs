// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): Psi5InitModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum Psi5InitModes
    {
        None,
        Basic,
        Enhanced,
        Disabled,
        Instant,
        InstantRepeat,
        NoInit,
        ServerWithDataRange,
        ServerWithSerial,
        Smart,
        Status,
    }
}
