// Stands in for the test-hardware module configuration library (ZenraRo.VTSystem.Common.SensorPinUsages).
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
