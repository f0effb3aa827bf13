/*
 * Exposes baud rate, data bits, stop bits and parity as settable properties, so UART-style
 * channels can be handled alike.
 */
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Interfaces
{
    internal interface IUartBasedChannel
    {
        uint Baudrate { get; set; }
        uint NumDataBits { get; set; }
        uint NumStopBits { get; set; }
        UartParities Parity { get; set; }
    }
}
