/*
 * Gives each dialog and settings page a fixed help page number, grouped per protocol with gaps
 * between the groups. Unknown is zero and is therefore the default value.
 */
namespace ZenraRo.SensorConfigurator.Source.Common
{
    public enum HelpPages
    {
        Unknown = 0,

        /// <summary>
        /// Welcome shares this value, so turning 291 back into a name may give either member.
        /// </summary>
        SensorDialog = 291,
        /// <summary>
        /// The page shown when no settings page is open: the dialog's own page.
        /// </summary>
        Welcome = SensorDialog,
        ValidationIssueDialog = 292,
        XmlImportDialog = 293,
        PresetSelctionDialog = 294,
        BinlogBrowserDialog = 295,

        Psi5 = 297,
        Psi5Channel = 298,
        Psi5Ecu = 299,
        Psi5Sensor = 300,
        Psi5TimeSlot = 301,
        Psi5Signal = 302,
        Psi5InitDataEditor = 303,
        Psi5StatusValueEditor = 304,

        Sent = 306,
        SentChannel = 307,
        SentEcu = 308,
        SentSensor = 309,
        SentSignal = 310,

        Spi = 312,
        SpiChannel = 313,
        SpiEcu = 314,
        SpiSensor = 315,
        /// <summary>
        /// The SPI frame and signal pages use 336 and 337, which lie outside the 312 to 315 run of
        /// the other SPI pages.
        /// </summary>
        SpiFrame = 336,
        SpiSignal = 337,

        Uart = 317,
        UartChannel = 318,
        UartNode = 319,

        I2C = 321,
        I2CChannel = 322,
        I2CEcu = 323,
        I2CSensor = 324,
        I2CFrame = 325,
        I2CSignal = 326,
    }
}
