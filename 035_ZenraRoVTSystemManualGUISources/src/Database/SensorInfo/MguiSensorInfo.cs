/*
 * Holds a list of sensor info channels, created empty so channels can be added at once.
 */
using System.Collections.Generic;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo
{
    public class MguiSensorInfo
    {
        public MguiSensorInfo()
        {
            Channels = new List<MguiSensorInfoChannel>();
        }

        public List<MguiSensorInfoChannel> Channels;
    }
}
