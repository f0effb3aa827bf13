/*
 * Describes one sensor channel by name, type, assigned hardware channel, Ecu entry and sensors.
 * The constructor creates the Ecu object and the sensor list, so neither starts null.
 */
using System.Collections.Generic;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo
{
    public class MguiSensorInfoChannel
    {
        public MguiSensorInfoChannel()
        {
            Ecu = new MguiSensorInfoEcu();
            Sensors = new List<MguiSensorInfoSensor>();
        }

        public string AssignnedHwChannelName { get; set; }

        public MguiSensorInfoEcu Ecu { get; set; }

        public string Name { get; set; }

        public List<MguiSensorInfoSensor> Sensors;

        public SensorChannelType Type { get; set; }
    }
}
