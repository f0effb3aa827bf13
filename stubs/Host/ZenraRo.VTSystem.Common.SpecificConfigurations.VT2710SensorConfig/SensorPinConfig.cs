// Stands in for the test-hardware module configuration library: the usage of one sensor connector pin.
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.Common.SpecificConfigurations.VT2710SensorConfig
{
    public class SensorPinConfig
    {
        public SensorPinUsages Usage { get; set; }
    }
}
