// Stands in for the host's sensor data exchange library (JaldaNex.Sensor.Interfaces): SensorTypes.
namespace JaldaNex.Sensor.Interfaces
{
    public enum SensorTypes
    {
        Psi5,
        Sent,
        Spi,
        Uart,
        I2C,
        Lvds,
        Rs485,
        ClassicPsi,
        Psi5Sent,
        PSI5 = Psi5,
        SENT = Sent,
        SPI = Spi,
        UART = Uart,
        I2c = I2C,
        LvdsSPCP = Lvds,
        Psi5Sensor = Psi5,
        PasSentSensor = Sent,
        SpiSensor = Spi,
        I2CSensor = I2C,
    }
}
