// Stand-in for the host's measurement client interface (namespace JaldaNex): a component told about measurement start and stop.
namespace JaldaNex
{
    /// <summary>
    /// A component that follows the host's measurement.
    /// </summary>
    public interface IMeasurementClient
    {
        void InitMeasurement();

        void StartMeasurement();

        void StopMeasurement();

        void EndMeasurement();
    }
}
