/*
 * The setting of one pin: its use, which is Unused unless set.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.Common.SpecificConfigurations.VT2710SensorConfig
{
    public class SensorPinConfig
    {
        public SensorPinUsages Usage { get; set; }
    }
}
