/*
 * Checks SENT channels that have a hardware id and adds errors or warnings to the caller's issue
 * list through the validation service. It flags a channel whose sensor and ECU are both simulated,
 * and warns when file stimulation of a simulated sensor names a file that does not exist. It then
 * checks each sensor signal's scaling factor, and its offset plus length against the limit for its
 * transmission type.
 */
namespace ZenraRo.SensorConfigurator.Source.Validation.Protocols
{
    using System.Collections.Generic;
    using System.IO;

    using JaldaNex.Sensor.Interfaces;

    using Resources.Strings;

    using Source.Configuration.Common;
    using Source.Configuration.Sent;

    internal class SentValidator
    {
        private SentValidator()
        {
        }

        public static void Validate(SentConfig config, List<ValidationIssue> issues, IValidationService service)
        {
            foreach (var channel in config.Channels)
            {
                if (channel.HardwareChannelId >= 0)
                {
                    var typedChannel = channel as SentChannelConfig;

                    var isSensorSimulated = typedChannel.Sensor.SimulationMode == SimulationModes.Sensor;

                    if (isSensorSimulated &&
                        typedChannel.Ecu.SimulationMode == SimulationModes.Sensor)
                    {
                        service.AddError(issues, typedChannel.Sensor, LocalizedStrings.ErrorSensorAndEcuSimulated);
                    }

                    // The file check runs only when the sensor is simulated and file stimulation
                    // is active, and it gives a warning rather than an error.
                    if (isSensorSimulated &&
                        typedChannel.Sensor.IsFileStimulationActive &&
                        !File.Exists(typedChannel.DataSourceFileName))
                    {
                        service.AddWarning(issues, typedChannel, LocalizedStrings.ErrorFileStimulationWithoutFile);
                    }

                    foreach (var signal in typedChannel.Sensor.Signals)
                    {
                        if (signal.Scaling.Factor == 0)
                        {
                            service.AddError(issues, signal, LocalizedStrings.ErrorFactorCannotBeNull);
                        }

                        // Signals of any other transmission type get only the factor check.
                        if (signal.TransmissionType == SentSignalTransmissionTypes.Nibble)
                        {
                            // Nibble signals are measured against the sensor's number of data
                            // nibbles. With 6 data nibbles, offset 4 plus length 3 reaches 7 and
                            // is reported.
                            if (signal.Offset + signal.Length > typedChannel.Sensor.NumDataNibbles)
                            {
                                service.AddError(issues, signal, LocalizedStrings.ErrorSignalExceedsDataNibbles);
                            }
                        }
                        else if (signal.TransmissionType == SentSignalTransmissionTypes.Status)
                        {
                            // Status signals must fit within 4, so offset 2 with length 3 is
                            // rejected.
                            if (signal.Offset + signal.Length > 4)
                            {
                                service.AddError(issues, signal, LocalizedStrings.ErrorSignalExceedsStatusNibble);
                            }
                        }
                        else if (signal.TransmissionType == SentSignalTransmissionTypes.Serial)
                        {
                            // The serial limit is 8 in 12-bit messaging mode and 16 in any other
                            // mode. In 12-bit mode, offset 4 with length 6 reaches 10 and is
                            // reported.
                            var frameLength = typedChannel.Sensor.SerialMessagingMode == SerialMessagingModes.Mode12Bit ? 8 : 16;
                            if (signal.Offset + signal.Length > frameLength)
                            {
                                service.AddError(issues, signal, LocalizedStrings.ErrorSignalExceedsSerialMessage);
                            }

                            // The message id is limited to 0 through 15 only in 12-bit mode. Other
                            // modes do not check it.
                            if (typedChannel.Sensor.SerialMessagingMode == SerialMessagingModes.Mode12Bit &&
                                signal.SerialMessageId > 15)
                            {
                                service.AddError(issues, signal, LocalizedStrings.ErrorSignalMessageIdTooLarge);
                            }
                        }
                    }
                }
            }
        }
    }
}
