/*
 * A connector configuration always starts with eight pin entries, so code can index pins 0 to 7
 * without checking.
 */
using System.Collections.Generic;

namespace ZenraRo.VTSystem.Common.SpecificConfigurations.VT2710SensorConfig
{
    public class SensorConnectorConfig
    {
        public SensorConnectorConfig()
        {
            PinConfigurations = new List<SensorPinConfig>();
            // Adds eight entries, indices 0 to 7, each with Usage Unused.
            for (int i = 0; i < 8; i++)
            {
                PinConfigurations.Add(new SensorPinConfig());
            }
        }

        public List<SensorPinConfig> PinConfigurations { get; set; }
    }
}
