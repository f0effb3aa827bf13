/*
 * Lists what a sensor pin is used for. Unused is 0, which is the value a new SensorPinConfig
 * starts with.
 */
namespace ZenraRo.VTSystem.Common
{
    public enum SensorPinUsages
    {
        Unused,
        I2C,
        Rs485RxTx,
        SpiPuT,
        Uart,
    }
}
