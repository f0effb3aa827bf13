// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): IScalingConfig.
namespace JaldaNex.Sensor.Interfaces
{
    public interface IScalingConfig
    {
        double Factor { get; set; }
        double Offset { get; set; }
        string Unit { get; set; }
    }
}
