// Stand-in for the host's measurement callbacks to a window (namespace JaldaNex).

namespace JaldaNex
{
    public interface IMeasurementClient
    {
        void InitMeasurement();

        void StartMeasurement();

        void StopMeasurement();

        void EndMeasurement();
    }
}
