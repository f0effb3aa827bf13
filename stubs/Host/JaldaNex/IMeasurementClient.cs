// Stand-in for the host's measurement client interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A component the host informs about the phases of a measurement.
    /// </summary>
    public interface IMeasurementClient
    {
        void InitMeasurement();

        void StartMeasurement();

        void StopMeasurement();

        void EndMeasurement();
    }
}
