/*
 * Copies UART channel settings both ways between the model (UartConfig) and the XML-bound Uart
 * tree, one flat XML channel per model channel with no nested sections.
 */
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.Xml.Protocols
{
	internal class UartImportExport
	{
		public static void CopyConfigToXml(UartConfig realConfig, Uart xmlConfig)
		{
			foreach (SensorChannelBase channel in realConfig.Channels)
			{
				UartChannelConfig uartChannel = channel as UartChannelConfig;

				// Parity is cast by underlying number to XmlUartParityModes. The RS232 flag
				// becomes an operation mode: RS232 when true, custom when false.
				UartUartChannel uartUartChannel = new UartUartChannel()
				{
					name = channel.Name,

					baudrate = uartChannel.Baudrate,
					numDataBits = uartChannel.NumDataBits,
					numStopBits = uartChannel.NumStopBits,
					parityMode = (XmlUartParityModes)uartChannel.Parity,
					highLevelVoltageV = uartChannel.VoltageHighV,
					operationMode = uartChannel.IsRs232Mode ? XmlUartOperationModes.RS232 : XmlUartOperationModes.custom,
				};
				xmlConfig.UartChannel.Add(uartUartChannel);
			}
		}

		public static void CopyXmlToConfig(Uart xmlConfig, UartConfig realConfig)
		{
			foreach (UartUartChannel uartUartChannel in xmlConfig.UartChannel)
			{
				// Each XML channel becomes a new model channel added through
				// realConfig.AddChannel.
				UartChannelConfig uartChannel = realConfig.AddChannel();
				uartChannel.TryChangeName(uartUartChannel.name, true);
				uartChannel.Baudrate = uartUartChannel.baudrate;
				uartChannel.NumDataBits = uartUartChannel.numDataBits;
				uartChannel.NumStopBits = uartUartChannel.numStopBits;
				uartChannel.Parity = (UartParities)uartUartChannel.parityMode;
				uartChannel.VoltageHighV = uartUartChannel.highLevelVoltageV;
				// Any operation mode other than RS232 gives false, so IsRs232Mode false exports as
				// custom and imports back as false.
				uartChannel.IsRs232Mode = uartUartChannel.operationMode == XmlUartOperationModes.RS232;
			}
		}
	}
}
