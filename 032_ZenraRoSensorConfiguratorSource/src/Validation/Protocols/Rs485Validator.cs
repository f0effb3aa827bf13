using System.Collections.Generic;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;
using ZenraRo.VTSystem.Common;
using LSrc = ZenraRo.SensorConfigurator.Resources.Strings.LocalizedStrings;

namespace ZenraRo.SensorConfigurator.Source.Validation.Protocols
{
    /// <summary>
    /// Static-only validator that checks the pin mapping of RS-485 channels.
    /// </summary>
    class Rs485Validator
    {
        private Rs485Validator()
        {
        }

        /// <summary>
        /// Validation method for RS485 configuration.
        /// </summary>
        /// <param name="config">Configuration.</param>
        /// <param name="issues">List of found issues.</param>
        /// <param name="service">Validation Service.</param>
        public static void Validate(Rs485Config config, List<ValidationIssue> issues, IValidationService service)
        {
            foreach (var channelBase in config.Channels)
            {
                if (channelBase.HardwareChannelId < 0)
                {
                    continue;
                }

                // Assumes each channel is an Rs485ChannelConfig.
                var channel = channelBase as Rs485ChannelConfig;
                ValidateHwChannel(config, channel, issues, service);
            }
        }


        /// <summary>
        /// Validate pin configuration.
        /// </summary>
        /// <param name="config">Rs485 config to validate</param>
        /// <param name="channel">Channel config to validate</param>
        /// <param name="issues">List of found issues.</param>
        /// <param name="service">Validation Service instance for add warning...</param>
        private static void ValidateHwChannel(Rs485Config config, Rs485ChannelConfig channel, List<ValidationIssue> issues, IValidationService service)
        {
            // don't validate Simulated channels
            if (channel.HardwareChannelId < 0)
            {
                return;
            }

            var hwChannel = config.Parent.Hardware.GetChannelById(channel.HardwareChannelId);

            // don't validate VN channels
            if (hwChannel == null || hwChannel.HardwareInterfaceType == HardwareInterfaceTypes.VN)
            {
                return;
            }

            var pinConf = VTUtils.GetPinUsageForChannel(config.Parent.Hardware.VTSpecificConfig, hwChannel.DisplayName);
            if (pinConf == null)
            {
                return;
            }

            // RS-485 needs both pin 2 and pin 3 mapped as receive/transmit. Other pins are not
            // checked.
            if ((pinConf.PinConfigurations[2].Usage != SensorPinUsages.Rs485RxTx) ||
                (pinConf.PinConfigurations[3].Usage != SensorPinUsages.Rs485RxTx))
            {
                service.AddError(issues, channel, LSrc.VT2710PinMappingNotValidForRs485);
            }
        }
    }
}
