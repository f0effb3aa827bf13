/*
 * Checks every PSI5 channel that has a hardware channel assigned and adds errors and warnings to
 * the caller's collection through the validation service. For each channel it walks the sensors,
 * then their time slots, then each slot's signals. It checks the mode rules (one active sensor and
 * one slot in asynchronous mode) and simulation conflicts with the ECU. It also checks slot timing
 * against the cycle, frame size against 28 bits and against the slot length, and whether each
 * signal fits its bit region.
 */
using System.Collections.Generic;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using Strings = ZenraRo.SensorConfigurator.Resources.Strings.LocalizedStrings;
using System.Globalization;
using System.IO;

namespace ZenraRo.SensorConfigurator.Source.Validation.Protocols
{
    class Psi5Validator
    {
        /// <summary>
        /// Private so the class is used only through its static Validate method.
        /// </summary>
        private Psi5Validator()
        {
        }

        /// <summary>
        /// Validation method for PSI5 configuration.
        /// </summary>
        /// <param name="config">Configuration.</param>
        /// <param name="issues">List of found issues.</param>
        /// <param name="service">Validation Service.</param>
        public static void Validate(Psi5Config config, ICollection<ValidationIssue> issues, IValidationService service)
        {
            // Every entry is a channel base; the ones with a hardware id of 0 or more are cast to
            // the PSI5 channel type below.
            foreach (var channelBase in config.Channels)
            {
                // skip unassigned HW channels
                if (channelBase.HardwareChannelId < 0)
                {
                    continue;
                }

                // get number of sensors that are not disabled
                var channel = channelBase as Psi5ChannelConfig;
                // Counts the sensors whose mode is anything other than Disabled, so simulated and
                // not simulated sensors both count; for example, modes Simulated, NotSimulated and
                // Disabled give 2.
                int notSimulatedCount = channel.Sensors.Count(s => s.SimulationMode != SimulationModes.Disabled);

                // check channel for appropriate configuration
                if ((channel.ChannelMode == Psi5ChannelModes.Asynchronous) && (notSimulatedCount > 1))
                {
                    // Asynchronous mode allows at most one active sensor per channel; this error
                    // is added once for the channel, whatever the count above 1.
                    service.AddError(issues, channel, Strings.ErrorMultipleSensorsInAsync);
                }

                // iterate through sensors
                foreach (var sensor in channel.Sensors)
                {
                    // True when the sensor itself is in Simulated mode; the next two checks both
                    // build on it.
                    var isFileStimulationActive = sensor.SimulationMode == SimulationModes.Simulated;

                    // warn about not enough sync slots (for each sensor)
                    if (((sensor.TimeSlots.Count > 1) && (channel.ChannelMode == Psi5ChannelModes.Asynchronous)))
                    {
                        // Added once per sensor, so an asynchronous channel with two sensors that
                        // each have several slots gets two warnings.
                        service.AddWarning(issues, sensor, Strings.TooManyTimeSlots);
                    }

                    // A sensor and the channel's ECU may not both be in Simulated mode; each such
                    // sensor gets its own error.
                    if (isFileStimulationActive && channel.Ecu.SimulationMode == SimulationModes.Simulated)
                    {
                        service.AddError(issues, sensor, Strings.ErrorSensorAndEcuSimulated);
                    }

                    // Needs Simulated mode, the sensor's own file stimulation flag and a channel
                    // data file that File.Exists does not find; File.Exists also returns false for
                    // a null or empty name. The file belongs to the channel, so each such sensor
                    // adds its own copy of this warning.
                    if (isFileStimulationActive && sensor.IsFileStimulationActive && !File.Exists(channel.DataSourceFileName))
                    {
                        service.AddWarning(issues, channel, Strings.ErrorFileStimulationWithoutFile);
                    }

                    // iterate through timeslots
                    foreach (var timeSlot in sensor.TimeSlots)
                    {
                        // Status init mode needs at least 2 messaging bits; 0 or 1 gives an error
                        // on the slot.
                        if ((timeSlot.InitMode == Psi5InitModes.Status) && (timeSlot.MessagingBits < 2))
                        {
                            service.AddError(issues, timeSlot, Strings.InitDataNoMessagingBits);
                        }

                        // time without control symbols is not relevant - only for sync channels
                        if ((channel.ChannelMode != Psi5ChannelModes.Asynchronous))
                        {
                            // Compares this slot with every slot of every sensor on the channel,
                            // the same sensor's other slots included, so an overlapping pair A and
                            // B is reported twice: once on A naming B and once on B naming A.
                            foreach (var sensorA in channel.Sensors)
                            {
                                foreach (var timeSlot2 in sensorA.TimeSlots)
                                {
                                    // the same timeslot
                                    if (timeSlot == timeSlot2)
                                    {
                                        continue;
                                    }

                                    if (Utils.DoPsi5SlotsOverlap(timeSlot, timeSlot2))
                                    {
                                        service.AddError(issues, timeSlot, string.Format(CultureInfo.InvariantCulture, Strings.TimeSlotsOverlap, timeSlot2.Name));
                                    }
                                }
                            }
                        }

                        // The end time is compared with the cycle time only on channels that are
                        // not asynchronous; for example, an end of 1200 with a cycle of 1000 gives
                        // an error that quotes both values.
                        var slotEndTimeUs = timeSlot.GetEndTime();
                        if ((slotEndTimeUs > channel.CycleTimeUs) && (channel.ChannelMode != Psi5ChannelModes.Asynchronous))
                        {
                            service.AddError(issues, timeSlot, string.Format(CultureInfo.InvariantCulture, Strings.ErrorSlotExceedsCycle, slotEndTimeUs, channel.CycleTimeUs));
                        }

                        // check frame length against maximum (28 bit)
                        var frameLength = timeSlot.DataBitsA + timeSlot.DataBitsB + timeSlot.DataBitsStatus + timeSlot.FrameControlBits + timeSlot.MessagingBits;
                        // The frame length is the sum of the A, B, status, frame control and
                        // messaging bits; for example, 16 + 0 + 2 + 3 + 2 = 23 passes, while 20 +
                        // 8 + 0 + 0 + 2 = 30 exceeds 28 and is reported with both numbers.
                        if (frameLength > 28)
                        {
                            service.AddError(issues, timeSlot, string.Format(CultureInfo.InvariantCulture, Strings.ErrorFrameTooBig, frameLength, 28));
                        }

                        // check frame and slot length
                        var frameLengthUs = Utils.CalculateFrameLengthUs(channel.BitrateKbps, frameLength);
                        // The frame duration at the channel bitrate plus the frame start offset
                        // must fit inside the slot length; this check runs even when the frame is
                        // already over 28 bits.
                        if ((frameLengthUs + timeSlot.FrameStartUs) > timeSlot.SlotLengthUs)
                        {
                            service.AddError(issues, timeSlot, string.Format(CultureInfo.InvariantCulture, Strings.ErrorFrameExceedsSlot, timeSlot.FrameStartUs, frameLengthUs));
                        }

                        // iterate through signals
                        foreach (var signal in timeSlot.Signals)
                        {
                            // Exact comparison, so only a factor of exactly 0.0 is reported.
                            if (signal.Scaling.Factor == 0.0)
                            {
                                service.AddError(issues, signal, Strings.ErrorFactorCannotBeNull);
                            }

                            // This else-if chain reports at most one empty-region error per
                            // signal, and only for the frame control, status and B regions.
                            if ((signal.TransmissionType == Psi5SignalTransmissionTypes.FrameControlBits) && (timeSlot.FrameControlBits == 0))
                            {
                                service.AddError(issues, signal, Strings.WarningSignalRegionEmpty_FrameControl);
                            }
                            else if ((signal.TransmissionType == Psi5SignalTransmissionTypes.StatusBits) && (timeSlot.DataBitsStatus == 0))
                            {
                                service.AddError(issues, signal, Strings.WarningSignalRegionEmpty_Status);
                            }
                            else if ((signal.TransmissionType == Psi5SignalTransmissionTypes.DataRegionB) && (timeSlot.DataBitsB == 0))
                            {
                                service.AddError(issues, signal, Strings.WarningSignalRegionEmpty_DataB);
                            }

                            // In the second chain, Offset plus Length must fit the size of the
                            // signal's region. A serial message signal has a fixed limit of 16
                            // bits, so offset 10 with length 8 ends at 18 and fails.
                            if (signal.TransmissionType == Psi5SignalTransmissionTypes.SerialMessage)
                            {
                                if ((signal.Offset + signal.Length) > 16)
                                {
                                    service.AddError(issues, signal, Strings.ErrorSignalExceedsSerialMessage);
                                }
                            }
                            else if (signal.TransmissionType == Psi5SignalTransmissionTypes.StatusBits)
                            {
                                // With zero status bits, any signal whose offset plus length is
                                // above 0 fails here as well as in the empty-region check above.
                                if ((signal.Offset + signal.Length) > timeSlot.DataBitsStatus)
                                {
                                    service.AddError(issues, signal, Strings.ErrorSignalLongerThanRegion);
                                }
                            }
                            else if (signal.TransmissionType == Psi5SignalTransmissionTypes.FrameControlBits)
                            {
                                if ((signal.Offset + signal.Length) > timeSlot.FrameControlBits)
                                {
                                    service.AddError(issues, signal, Strings.ErrorSignalLongerThanRegion);
                                }
                            }
                            else if (signal.TransmissionType == Psi5SignalTransmissionTypes.DataRegionB)
                            {
                                if ((signal.Offset + signal.Length) > timeSlot.DataBitsB)
                                {
                                    service.AddError(issues, signal, Strings.ErrorSignalLongerThanRegion);
                                }
                            }
                            else if (signal.TransmissionType == Psi5SignalTransmissionTypes.DataRegionA)
                            {
                                // A signal whose transmission type matches none of these branches
                                // gets no region size check.
                                if ((signal.Offset + signal.Length) > timeSlot.DataBitsA)
                                {
                                    service.AddError(issues, signal, Strings.ErrorSignalLongerThanRegion);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
