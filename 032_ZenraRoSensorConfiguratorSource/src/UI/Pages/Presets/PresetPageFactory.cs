/*
 * Chooses the preset page class that matches a sensor type, so each supported bus gets its own
 * editor page.
 */
namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Presets
{
    class PresetPageFactory
    {
        public static PresetPageBase CreatePresetPageForSensorType(JaldaNex.Sensor.Interfaces.SensorTypes type)
        {
            switch (type)
            {
                case JaldaNex.Sensor.Interfaces.SensorTypes.Psi5Sensor:
                    return new PresetPagePsi5();
                case JaldaNex.Sensor.Interfaces.SensorTypes.PasSentSensor:
                    return new PresetPageSent();
                case JaldaNex.Sensor.Interfaces.SensorTypes.SpiSensor:
                    return new PresetPageSpi();
                case JaldaNex.Sensor.Interfaces.SensorTypes.I2CSensor:
                    return new PresetPageI2C();
                // Any SensorTypes value without a case here gets no page. Callers receive null and
                // must handle that before showing or adding the page.
                default:
                    return null;
            }
        }
    }
}
