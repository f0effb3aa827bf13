using System.Collections.Generic;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;
using LSrc = ZenraRo.SensorConfigurator.Resources.Strings.LocalizedStrings;

namespace ZenraRo.SensorConfigurator.Source.Validation.Protocols
{
    /// <summary>
    /// Static-only validator for LVDS channels; only the hardware channel's usability is checked.
    /// </summary>
    class LvdsValidator
    {
        private LvdsValidator()
        {
        }

        /// <summary>
        /// Validation method for LVDS configuration.
        /// </summary>
        /// <param name="config">Configuration.</param>
        /// <param name="issues">List of found issues.</param>
        /// <param name="service">Validation Service.</param>
        public static void Validate(LvdsConfig config, List<ValidationIssue> issues, IValidationService service)
        {
            foreach (var channelBase in config.Channels)
            {
                if (channelBase.HardwareChannelId < 0)
                {
                    continue;
                }

                // Assumes each channel is an LvdsChannelConfig.
                var channel = channelBase as LvdsChannelConfig;
                ValidateHwChannel(config, channel, issues, service);
            }
        }

        /// <summary>
        /// Validate pin configuration.
        /// </summary>
        /// <param name="config">LVDS config to validate</param>
        /// <param name="channel">Channel config to validate</param>
        /// <param name="issues">List of found issues.</param>
        /// <param name="service">Validation Service instance for vdd warning...</param>
        private static void ValidateHwChannel(LvdsConfig config, LvdsChannelConfig channel, List<ValidationIssue> issues, IValidationService service)
        {
            // don't validate simulated channels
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

            // The pin rule lives in VTUtils, unlike SPI and RS-485, which compare pins here.
            var valid = VTUtils.IsHwChannelUsableForLvds(config.Parent.Hardware.VTSpecificConfig, hwChannel.DisplayName);
            if (!valid)
            {
                service.AddError(issues, channel, LSrc.VT2710PinMappingNotValidForLvds);
            }
        }
    }
}
