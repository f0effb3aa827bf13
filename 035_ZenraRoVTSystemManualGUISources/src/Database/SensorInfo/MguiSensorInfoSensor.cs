/*
 * Carries a single SimulationModes value for one sensor.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo
{
    public class MguiSensorInfoSensor
    {
        public SimulationModes Mode { get; set; }
    }
}
