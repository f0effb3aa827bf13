// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SentPauseModes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SentPauseModes
    {
        PauseDisabled,
        ConstantPauseSymbolLength,
        AdaptivePauseSymbolLength,
    }
}
