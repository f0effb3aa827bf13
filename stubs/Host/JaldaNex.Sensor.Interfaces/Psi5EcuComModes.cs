// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): Psi5EcuComModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum Psi5EcuComModes
    {
        Disabled,
        ToothGap,
        PulseWidth,
    }
}
