/*
 * Holds one sensor configuration as a singleton, starting from a default instance that
 * UpdateSensorConfig replaces whole with the given object.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    public sealed class SensorDatabase : SingletonBase<SensorDatabase>
    {
        public MguiSensorInfo SensorConfig { get; private set; }

        private SensorDatabase()
        {
            SensorConfig = new MguiSensorInfo();
        }

        public void UpdateSensorConfig(MguiSensorInfo sensorInfo)
        {
            SensorConfig = sensorInfo;
        }
    }
}
