/*
 * Checks only the pin mapping of UART channels that have a hardware id. For a hardware channel
 * that is found, is not a VN interface and has a sensor connector entry, the pins at index 0 and 1
 * must both be set to UART use. If not, one error goes to the caller's issue list.
 */
namespace ZenraRo.SensorConfigurator.Source.Validation.Protocols
{
    using System.Collections.Generic;

    using Resources.Strings;

    using Source.Common;
    using Source.Configuration.Common;
    using Source.Configuration.Uart;

    internal class UartValidator
    {
        private const double DoubleEpsilon = 0.0001;

        private UartValidator()
        {
        }

        public static void Validate(UartConfig config, List<ValidationIssue> issues, IValidationService service)
        {
            foreach (var channel in config.Channels)
            {
                if (channel.HardwareChannelId >= 0)
                {
                    var typedChannel = channel as UartChannelConfig;

                    ValidateHwChannel(config, typedChannel, issues, service);
                }
            }
        }

        // check for VT2710
        private static void ValidateHwChannel(
            UartConfig config, UartChannelConfig channel, List<ValidationIssue> issues, IValidationService service)
        {
            // Repeats the caller's guard, so unassigned channels are ignored even when this is
            // called directly.
            if (channel.HardwareChannelId < 0)
            {
                return;
            }

            HardwareChannel hwChannel = config.Parent.Hardware.GetChannelById(channel.HardwareChannelId);

            // Missing hardware channels and VN interfaces are skipped without an issue.
            if (hwChannel == null || hwChannel.HardwareInterfaceType == HardwareInterfaceTypes.VN)
            {
                return;
            }

            // Pin usage is looked up by the channel's display name. When no connector entry is
            // found, nothing is checked.
            var sensorConnector = VTUtils.GetPinUsageForChannel(config.Parent.Hardware.VTSpecificConfig, hwChannel.DisplayName);
            if (sensorConnector == null)
            {
                return;
            }

            // If either pin is not set to UART use, a single error is added on the channel.
            if (sensorConnector.PinConfigurations[0].Usage != VTSystem.Common.SensorPinUsages.Uart ||
                sensorConnector.PinConfigurations[1].Usage != VTSystem.Common.SensorPinUsages.Uart)
            {
                service.AddError(issues, channel, LocalizedStrings.VT2710PinMappingNotValidForUart);
            }
        }
    }
}
