/*
 * Holds a sensor configuration as plain settable properties that XmlSerializer can fill: a supply
 * voltage, two connector configurations created in the constructor, and two LVDS connector uses
 * that default to Unused.
 */
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.Common.SpecificConfigurations.VT2710SensorConfig
{
    public class SensorConfig
    {
        public SensorConfig()
        {
            ConnectorConfig1 = new SensorConnectorConfig();
            ConnectorConfig2 = new SensorConnectorConfig();
        }

        public double SupplyVoltage { get; set; }
        public SensorConnectorConfig ConnectorConfig1 { get; set; }
        public SensorConnectorConfig ConnectorConfig2 { get; set; }
        public LvdsUsages LvdsConnectorUsage1 { get; set; }
        public LvdsUsages LvdsConnectorUsage2 { get; set; }
    }
}
