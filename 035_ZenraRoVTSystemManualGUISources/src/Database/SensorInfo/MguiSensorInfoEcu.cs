/*
 * Carries a single SimulationModes value for a channel's Ecu.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo
{
    public class MguiSensorInfoEcu
    {
        public SimulationModes Mode { get; set; }
    }
}
