namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Presets
{
    class PresetPageFactory
    {
        /// <summary>
        /// Returns null for any sensor type without a preset page, so callers must check the result
        /// before showing it.
        /// </summary>
        public static PresetPageBase CreatePresetPageForSensorType(CANalyzer.Sensor.Interfaces.SensorTypes type)
        {
            switch (type)
            {
                case CANalyzer.Sensor.Interfaces.SensorTypes.Psi5Sensor:
                    return new PresetPagePsi5();
                case CANalyzer.Sensor.Interfaces.SensorTypes.PasSentSensor:
                    return new PresetPageSent();
                case CANalyzer.Sensor.Interfaces.SensorTypes.SpiSensor:
                    return new PresetPageSpi();
                case CANalyzer.Sensor.Interfaces.SensorTypes.I2CSensor:
                    return new PresetPageI2C();
                default:
                    return null;
            }
        }
    }
}
