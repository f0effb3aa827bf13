/*
 * Checks every SPI channel that has a hardware channel assigned and adds errors and warnings
 * through the validation service. Validate first runs the channel rules (at least one slave,
 * simulation modes of master and slaves), then ValidateHwChannel for the pin mapping. For each
 * slave it then compares every pair of frames and checks each frame's signals for length, zero
 * factor and overlap. Two frames are told apart by their mapped decoder value when a decoder is
 * used. Otherwise AreFramesDistinguishable builds per-bit masks of the constant signals with
 * FillBitsAndMaskVectors and GetBitFromSignalValue. It then looks for a bit that both frames fix
 * to different values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using Strings = ZenraRo.SensorConfigurator.Resources.Strings.LocalizedStrings;
using System.Globalization;

namespace ZenraRo.SensorConfigurator.Source.Validation.Protocols
{
    class SpiValidator
    {
        private const double DoubleEpsilon = 0.0001;

        /// <summary>
        /// Private so the class is used only through its static Validate method.
        /// </summary>
        private SpiValidator()
        {
        }

        /// <summary>
        /// Returns true when some bit position is fixed by a constant in both lists with different
        /// values. Each list is laid onto its own mask (the bits a constant covers) and bit vector
        /// (their values), each frameLength long. For example, a constant 1 at bit 3 in one frame
        /// and a constant 0 at bit 3 in the other give true; constants on disjoint bits give false.
        /// </summary>
        private static bool AreFrameConstantsDistinguishable(IEnumerable<SpiSignalConfig> constants1, IEnumerable<SpiSignalConfig> constants2, int frameLength)
        {
            var frame1Mask = new bool[frameLength];
            var frame1Bits = new bool[frameLength];
            FillBitsAndMaskVectors(constants1, frame1Mask, frame1Bits);

            var frame2Mask = new bool[frameLength];
            var frame2Bits = new bool[frameLength];
            FillBitsAndMaskVectors(constants2, frame2Mask, frame2Bits);

            // find at least one bit that is common to both frames, but not the same
            for (var i = 0; i < frameLength; i++)
            {
                // Both masks must be set, because a bit fixed in only one frame cannot tell the
                // frames apart.
                if ((frame1Mask[i] && frame2Mask[i]) &&
                    (frame1Bits[i] != frame2Bits[i]))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Frames of different length always count as distinguishable. Otherwise either the MOSI or
        /// the MISO constants must separate them. Both calls pass f1's length, which equals f2's
        /// once the first check has passed.
        /// </summary>
        private static bool AreFramesDistinguishable(SpiFrameConfig f1, SpiFrameConfig f2)
        {
            if (f1.LengthBits != f2.LengthBits)
            {
                return true;
            }

            if (AreFrameConstantsDistinguishable(f1.MosiFrameMembers.Signals, f2.MosiFrameMembers.Signals, (int)f1.LengthBits))
            {
                return true;
            }

            if (AreFrameConstantsDistinguishable(f1.MisoFrameMembers.Signals, f2.MisoFrameMembers.Signals, (int)f1.LengthBits))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Marks the bits each constant signal covers in mask and stores their values in bits;
        /// non-constant signals leave both arrays untouched. Where two constants share bits, the
        /// later one overwrites the earlier.
        /// </summary>
        private static void FillBitsAndMaskVectors(IEnumerable<SpiSignalConfig> signals, bool[] mask, bool[] bits)
        {
            // only constant signals get an entry in the mask
            foreach (var constant in signals.Where(con => con.IsConstant))
            {
                // Counts the bits actually written. It advances with i until the frame end, and
                // indices past the end are skipped instead of throwing, so a constant that runs
                // past the frame is cut off.
                var bit = 0;

                // for each bit in the frame
                for (var i = 0; i < constant.LengthBits; i++)
                {
                    var frameIndex = constant.OffsetBits + i;

                    if ((frameIndex < mask.Length) &&
                        (frameIndex < bits.Length))
                    {
                        mask[constant.OffsetBits + i] = true;
                        bits[constant.OffsetBits + i] = GetBitFromSignalValue(constant, bit);
                        bit++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns one bit of the constant's raw value, with index counting from the signal's first
        /// frame bit. The raw value is computed by Utils.GetSignalRawValue from the initial value,
        /// scaling, length and signedness, and is recomputed for every bit.
        /// </summary>
        private static bool GetBitFromSignalValue(SpiSignalConfig sig, int index)
        {
            // With a non-Msb0 order the index is mirrored against the length, e.g. LengthBits 8
            // and index 0 give bit 7.
            var bitIdx = (sig.BitOrder == BitOrders.Msb0) ? index : (int)sig.LengthBits - 1 - index;

            var rawValue = Utils.GetSignalRawValue(sig.InitialValue, sig.Scaling.Factor, sig.Scaling.Offset, (int)sig.LengthBits, sig.IsSigned);

            // Shifts the chosen bit down to position 0 and tests it; for example, raw value 0b1010
            // with bitIdx 1 gives true.
            return (((rawValue >> bitIdx) & 0x1) == 1);
        }

        /// <summary>
        /// Validate pin configuration.
        /// </summary>
        /// <param name="config">Spi config to validate</param>
        /// <param name="channel">Channel config to validate</param>
        /// <param name="issues">List of found issues.</param>
        /// <param name="service">Validation Service instance for add warning...</param>
        private static void ValidateHwChannel(SpiConfig config, SpiChannelConfig channel, List<ValidationIssue> issues, IValidationService service)
        {
            // don't validate Simulated channels
            if (channel.HardwareChannelId < 0)
            {
                return;
            }

            // Looks up the hardware channel by id; a missing entry or a VN interface ends the
            // check without any issue.
            var hwChannel = config.Parent.Hardware.GetChannelById(channel.HardwareChannelId);

            // don't validate VN channels
            if (hwChannel == null || hwChannel.HardwareInterfaceType == HardwareInterfaceTypes.VN)
            {
                return;
            }

            // Reads the pin usage table for the hardware channel by its display name; if there is
            // none, no pin check is done.
            var pinConf = VTUtils.GetPinUsageForChannel(config.Parent.Hardware.VTSpecificConfig, hwChannel.DisplayName);
            if (pinConf == null)
            {
                return;
            }

            // Every checked channel needs pins 2 to 5 set to the SPI usage. If any of them is not,
            // one channel error is added and the return skips the slave pin checks.
            if ((pinConf.PinConfigurations[2].Usage != VTSystem.Common.SensorPinUsages.SpiPuT) ||
                (pinConf.PinConfigurations[3].Usage != VTSystem.Common.SensorPinUsages.SpiPuT) ||
                (pinConf.PinConfigurations[4].Usage != VTSystem.Common.SensorPinUsages.SpiPuT) ||
                (pinConf.PinConfigurations[5].Usage != VTSystem.Common.SensorPinUsages.SpiPuT))
            {
                service.AddError(issues, channel, Strings.VT2710PinMappingNotValidForSpi);
                return;
            }

            // pin 0 is only needed for slaves
            if (channel.Slaves.Count >= 2)
            {
                // Slave index 1, reported as slave 2, needs pin 0 only when it is not Disabled.
                // The same pattern maps slave 3 to pin 1, slave 4 to pin 6 and slave 5 to pin 7.
                // The first slave needs no extra pin, and slaves after the fifth are not checked.
                if ((channel.Slaves[1].SimulationMode != SimulationModes.Disabled) &&
                    (pinConf.PinConfigurations[0].Usage != VTSystem.Common.SensorPinUsages.SpiPuT))
                {
                    service.AddError(issues, channel.Slaves[1], string.Format(Strings.VT2710PinMappingNotValidForSpiSlave, 2));
                }
            }

            // pin 1 is only needed for slaves
            if (channel.Slaves.Count >= 3)
            {
                if ((channel.Slaves[2].SimulationMode != SimulationModes.Disabled) &&
                    (pinConf.PinConfigurations[1].Usage != VTSystem.Common.SensorPinUsages.SpiPuT))
                {
                    service.AddError(issues, channel.Slaves[2], string.Format(Strings.VT2710PinMappingNotValidForSpiSlave, 3));
                }
            }

            // pin 6 is only needed for slaves
            if (channel.Slaves.Count >= 4)
            {
                if ((channel.Slaves[3].SimulationMode != SimulationModes.Disabled) &&
                    (pinConf.PinConfigurations[6].Usage != VTSystem.Common.SensorPinUsages.SpiPuT))
                {
                    service.AddError(issues, channel.Slaves[3], string.Format(Strings.VT2710PinMappingNotValidForSpiSlave, 4));
                }
            }

            // pin 7 is only needed for slaves
            if (channel.Slaves.Count >= 5)
            {
                if ((channel.Slaves[4].SimulationMode != SimulationModes.Disabled) &&
                    (pinConf.PinConfigurations[7].Usage != VTSystem.Common.SensorPinUsages.SpiPuT))
                {
                    service.AddError(issues, channel.Slaves[4], string.Format(Strings.VT2710PinMappingNotValidForSpiSlave, 5));
                }
            }
        }


        /// <summary>
        /// Entry point for SPI validation; all issues are added to the caller's list.
        /// </summary>
        public static void Validate(SpiConfig config, List<ValidationIssue> issues, IValidationService service)
        {
            foreach (var channelBase in config.Channels)
            {
                // skip unassigned HW channels
                if (channelBase.HardwareChannelId < 0)
                {
                    continue;
                }

                var channel = channelBase as SpiChannelConfig;

                // no nodes attached
                if (channel.Slaves.Count <= 0)
                {
                    // Adding this error does not stop the channel; the remaining checks still run
                    // for a channel without slaves.
                    service.AddError(issues, channel, Strings.SpiErrorMustHaveSensors);
                }

                // master simulated -> no slave must be simulated
                if (channel.Master.SimulationMode == SimulationModes.Simulated)
                {
                    // When the master is simulated, each slave in Simulated mode gets its own
                    // error.
                    foreach (var slave in channel.Slaves)
                    {
                        if (slave.SimulationMode == SimulationModes.Simulated)
                        {
                            service.AddError(issues, slave, Strings.SpiErrorMasterAndSlaveSimulated);
                        }
                    }
                }

                // slaves with simulated and non simulated can't be mixed
                Utils.IterateCombinations(channel.Slaves, (s1, s2) =>
                {
                    // A pair in which one slave is Simulated and the other NotSimulated is
                    // reported on s1; Disabled slaves never conflict with either mode.
                    if (((s1.SimulationMode == SimulationModes.Simulated) && (s2.SimulationMode == SimulationModes.NotSimulated)) ||
                        ((s1.SimulationMode == SimulationModes.NotSimulated) && (s2.SimulationMode == SimulationModes.Simulated)))
                    {
                        service.AddError(issues, s1, Strings.SpiMixedSlaveModes);
                    }
                });

                // Runs for every assigned channel, even when the checks above have already
                // reported errors.
                ValidateHwChannel(config, channel, issues, service);

                foreach (var slave in channel.Slaves)
                {
                    // The decoder path applies only in Decoder mode with a nonzero DecoderLength;
                    // otherwise frames are told apart by their constant signals.
                    var useDecoderMask = ((slave.OperationMode == SpiOperationModes.Decoder) && (slave.DecoderLength != 0));

                    // check frame ids for collisions and distinguishability of frames
                    Utils.IterateCombinations(slave.Frames, (f1, f2) =>
                    {
                        // should never trigger because the codec controlled mapping
                        if (useDecoderMask && (f1.MappedDecoderValue == f2.MappedDecoderValue))
                        {
                            // Two frames with the same mapped decoder value give an error on the
                            // first frame that names the second.
                            service.AddError(issues, f1, string.Format(CultureInfo.InvariantCulture, Strings.SpiErrorMappedToSameDecoder, f2.Name));
                        }

                        // without decoder the frames must differ in their constant signals
                        if (!useDecoderMask && !AreFramesDistinguishable(f1, f2))
                        {
                            // A warning rather than an error, naming both frames; frames of
                            // different bit length never get it.
                            service.AddWarning(issues, f1, string.Format(CultureInfo.InvariantCulture, Strings.SpiWarningFramesIndistinguishable, f1.Name, f2.Name));
                        }
                    });

                    foreach (var frame in slave.Frames)
                    {
                        // MISO and MOSI signals are checked together for length and scaling, then
                        // each direction on its own for overlap.
                        var signals = frame.MisoFrameMembers.Signals.Concat(frame.MosiFrameMembers.Signals);

                        // check length of signals
                        foreach (var signal in signals)
                        {
                            // For example, offset 12 with length 8 ends at bit 20, which fails in
                            // a 16-bit frame.
                            if (signal.OffsetBits + signal.LengthBits > frame.LengthBits)
                            {
                                service.AddError(issues, signal, string.Format(CultureInfo.InvariantCulture, Strings.ErrorSignalExceedsFrameLength, signal.Name));
                            }

                            // Only a factor of exactly 0.0 is reported.
                            if (signal.Scaling.Factor == 0.0)
                            {
                                service.AddError(issues, signal, Strings.ErrorFactorCannotBeNull);
                            }
                        }

                        // check each miso signal for overlapping
                        foreach (var signal in frame.MisoFrameMembers.Signals)
                        {
                            // Every ordered pair is visited, so two overlapping signals each get
                            // an error that names the other.
                            foreach (var signal2 in frame.MisoFrameMembers.Signals)
                            {
                                if (signal != signal2)
                                {
                                    if (Utils.DoSignalsOverlap(signal, signal2))
                                    {
                                        service.AddError(issues, signal, string.Format(CultureInfo.InvariantCulture, Strings.ErrorSignalOverlap, signal2.Name));
                                    }
                                }
                            }
                        }

                        // check each mosi signal for overlapping
                        foreach (var signal in frame.MosiFrameMembers.Signals)
                        {
                            // Same check for MOSI. MISO and MOSI signals may share bits, because
                            // signals of different directions are never compared with each other.
                            foreach (var signal2 in frame.MosiFrameMembers.Signals)
                            {
                                if (signal != signal2)
                                {
                                    if (Utils.DoSignalsOverlap(signal, signal2))
                                    {
                                        service.AddError(issues, signal, string.Format(CultureInfo.InvariantCulture, Strings.ErrorSignalOverlap, signal2.Name));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
