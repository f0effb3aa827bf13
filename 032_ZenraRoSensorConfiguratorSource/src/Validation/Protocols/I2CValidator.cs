/*
 * Checks an I2C configuration and adds any problems to the caller's issue list through the
 * validation service. Validate handles each channel that has a hardware id: it checks the
 * channel's pin mapping, flags slaves that share an address, and then checks each frame. The frame
 * checks cover emptiness, signal bounds, zero scaling factors and overlapping signals. Frames of
 * one slave are also compared in pairs. AreFramesDistinguishable compares byte counts first. Only
 * when they are equal does it build bit vectors of constant signals, using FillBitsAndMaskVectors
 * and GetBitFromSignalValue, and look for a bit that both frames fix to different values.
 */
namespace ZenraRo.SensorConfigurator.Source.Validation.Protocols
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Resources.Strings;

    using Source.Common;
    using Source.Configuration.Common;
    using Source.Configuration.I2C;

    using Utils = Source.Common.Utils;

    internal class I2CValidator
    {
        /// <summary>
        /// All members are static, and the private constructor keeps the class from being
        /// instantiated.
        /// </summary>
        private I2CValidator()
        {
        }

        /// <summary>
        /// Returns true when a bit is fixed by a constant signal in both lists and the two values
        /// differ. A bit fixed in only one frame, or in neither, never counts, so lists whose
        /// constants do not overlap give false. Both vectors span frameLength * 8 bits, so a 2-byte
        /// frame is compared over 16 positions.
        /// </summary>
        private static bool AreFrameConstantsDistinguishable(
            IEnumerable<I2CSignalConfig> constants1, IEnumerable<I2CSignalConfig> constants2, int frameLength)
        {
            var signalMask1 = new bool[frameLength * 8];
            var signalBits1 = new bool[frameLength * 8];
            FillBitsAndMaskVectors(constants1, signalMask1, signalBits1);

            var signalMask2 = new bool[frameLength * 8];
            var signalBits2 = new bool[frameLength * 8];
            FillBitsAndMaskVectors(constants2, signalMask2, signalBits2);

            // The index runs over bit positions of the frame, one per array slot.
            for (var byteIndex = 0; byteIndex < frameLength * 8; byteIndex++)
            {
                if (signalMask1[byteIndex] && signalMask2[byteIndex] && (signalBits1[byteIndex] != signalBits2[byteIndex]))
                {
                    // byte in both vectors defined and contents not equal => frames distinguishable
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A differing read or write byte count decides the result at once. Otherwise the constant
        /// signals of the read part, then those of the write part, are compared bit by bit. Equal
        /// lengths and no conflicting constant bit give false.
        /// </summary>
        private static bool AreFramesDistinguishable(I2CFrameConfig f1, I2CFrameConfig f2)
        {
            // if the frames written to/read from the slaves are already different in length the master can distinguish between them
            if (f1.NumReadBytes != f2.NumReadBytes)
            {
                return true;
            }

            if (f1.NumWriteBytes != f2.NumWriteBytes)
            {
                return true;
            }

            // frames have the same length so checks has to be applied to the constant signals
            if (AreFrameConstantsDistinguishable(f1.ReadFrameMembers.Signals, f2.ReadFrameMembers.Signals, (int)f1.NumReadBytes))
            {
                // constant signals differ in at least one byte => frames are distinguishable
                return true;
            }

            // The lengths are equal here, so f1's write byte count sizes the vectors for both
            // frames.
            if (AreFrameConstantsDistinguishable(f1.WriteFrameMembers.Signals, f2.WriteFrameMembers.Signals, (int)f1.NumWriteBytes))
            {
                // constant signals differ in at least one byte => frames are distinguishable
                return true;
            }

            return false;
        }

        /// <summary>
        /// Helper function that fills the bits assigned to every frame member and masks these bits.
        /// </summary>
        /// <param name="signals">The bytes of the frame written to or read from the slave.</param>
        /// <param name="mask">The mask for the frame.</param>
        /// <param name="bits">The bits of the single bytes.</param>
        private static void FillBitsAndMaskVectors(IEnumerable<I2CSignalConfig> signals, bool[] mask, bool[] bits)
        {
            // Only constant signals fill the vectors. Bits of variable signals stay unset in the
            // mask and can never make frames distinguishable.
            foreach (var sig in signals.Where(con => con.IsConstant))
            {
                for (var bitIndex = 0; bitIndex < sig.LengthBits; bitIndex++)
                {
                    var index = sig.OffsetBits + bitIndex;
                    // Bits past the end of the vectors are dropped rather than written. Validate
                    // reports such signals through its length checks.
                    if (index < mask.Length && index < bits.Length)
                    {
                        mask[sig.OffsetBits + bitIndex] = true;
                        // Each masked bit takes its value from the signal's raw value. For
                        // example, a 4-bit constant at offset 4 sets mask positions 4 to 7.
                        bits[sig.OffsetBits + bitIndex] = GetBitFromSignalValue(sig, bitIndex);
                    }
                }
            }
        }

        // returns the corresponding bit of the value of the new byte
        private static bool GetBitFromSignalValue(I2CSignalConfig sig, int index)
        {
            // look for right byte order (msb0/ lsb0)
            var iter = sig.BitOrder == Common.BitOrders.Msb0 ? index : (int)sig.LengthBits - 1 - index;
            // The raw value comes from Utils.GetSignalRawValue, given the initial value, scaling,
            // length and signedness. Example: a 4-bit signal with raw value 10 (binary 1010).
            // Under Msb0, bitIndex 0 reads bit 0 and gives false. Otherwise iter is 4 - 1 - 0 = 3,
            // and bitIndex 0 gives true.
            var rawValue = Utils.GetSignalRawValue(sig.InitialValue, sig.Scaling.Factor, sig.Scaling.Offset, (int)sig.LengthBits, sig.IsSigned);

            // Shifts the chosen bit down to position 0 and tests it.
            return ((rawValue >> iter) & 1) == 1;
        }

        /// <summary>
        /// Only channels with a non-negative hardware channel id are checked. Issues are appended
        /// to the caller's list and nothing in it is cleared.
        /// </summary>
        public static void Validate(I2CConfig config, List<ValidationIssue> issues, IValidationService service)
        {
            foreach (var channel in config.Channels)
            {
                if (channel.HardwareChannelId >= 0)
                {
                    var typedChannel = channel as I2CChannelConfig;

                    ValidateHwChannel(config, typedChannel, issues, service);

                    var slaves = typedChannel.Slaves;

                    // Each slave pair yielded by Utils.IterateCombinations that has both the same
                    // address and the same address mode gives one error, attached to the first
                    // slave of the pair.
                    Utils.IterateCombinations(
                        slaves,
                        (s1, s2) =>
                        {
                            if (s1.Address == s2.Address && s1.AddressMode == s2.AddressMode)
                            {
                                service.AddError(issues, s1, string.Format(LocalizedStrings.SlavesHaveSameAddressError, s1.Name, s2.Name));
                            }
                        });

                    foreach (var slave in typedChannel.Slaves)
                    {
                        foreach (var frame in slave.Frames)
                        {
                            // A frame with no read and no write bytes is an error, but its signals
                            // are still checked below.
                            if (frame.NumReadBytes == 0 && frame.NumWriteBytes == 0)
                            {
                                service.AddError(issues, frame, LocalizedStrings.EmptyFrameError);
                            }

                            foreach (var signal in frame.ReadFrameMembers.Signals)
                            {
                                // Offsets and lengths are in bits, frame sizes in bytes. With 2
                                // read bytes (16 bits), a signal at offset 12 with length 8 ends
                                // at 20 and is reported.
                                if (signal.OffsetBits + signal.LengthBits > frame.NumReadBytes * 8)
                                {
                                    service.AddError(
                                        issues,
                                        signal,
                                        string.Format(
                                            CultureInfo.InvariantCulture,
                                            LocalizedStrings.ErrorSignalExceedsFrameLength,
                                            signal.Name));
                                }

                                // A zero scaling factor is rejected in both directions of the
                                // frame.
                                if (signal.Scaling.Factor == 0)
                                {
                                    service.AddError(issues, signal, LocalizedStrings.ErrorFactorCannotBeNull);
                                }
                            }

                            foreach (var signal in frame.WriteFrameMembers.Signals)
                            {
                                if (signal.OffsetBits + signal.LengthBits > frame.NumWriteBytes * 8)
                                {
                                    service.AddError(
                                        issues,
                                        signal,
                                        string.Format(
                                            CultureInfo.InvariantCulture,
                                            LocalizedStrings.ErrorSignalExceedsFrameLength,
                                            signal.Name));
                                }

                                if (signal.Scaling.Factor == 0)
                                {
                                    service.AddError(issues, signal, LocalizedStrings.ErrorFactorCannotBeNull);
                                }
                            }

                            // Overlap is checked among write signals and, below, among read
                            // signals separately. A read signal is never compared with a write
                            // signal. Each overlapping pair adds an error on the first signal that
                            // names the second.
                            Utils.IterateCombinations(
                                frame.WriteFrameMembers.Signals,
                                (s1, s2) =>
                                {
                                    if (Utils.DoSignalsOverlap(s1, s2))
                                    {
                                        service.AddError(
                                            issues,
                                            s1,
                                            string.Format(
                                                CultureInfo.InvariantCulture,
                                                LocalizedStrings.ErrorSignalOverlap,
                                                s2.Name));
                                    }
                                });

                            Utils.IterateCombinations(
                                frame.ReadFrameMembers.Signals,
                                (s1, s2) =>
                                {
                                    if (Utils.DoSignalsOverlap(s1, s2))
                                    {
                                        service.AddError(
                                            issues,
                                            s1,
                                            string.Format(
                                                CultureInfo.InvariantCulture,
                                                LocalizedStrings.ErrorSignalOverlap,
                                                s2.Name));
                                    }
                                });

                            // Each other frame of the same slave is compared in both orders, so an
                            // indistinguishable pair gives a warning on each of its two frames.
                            foreach (I2CFrameConfig otherframe in slave.Frames)
                            {
                                // do not compare with itself
                                if ((otherframe != frame) && !AreFramesDistinguishable(frame, otherframe))
                                {
                                    service.AddWarning(
                                        issues,
                                        frame,
                                        string.Format(
                                            CultureInfo.InvariantCulture,
                                            LocalizedStrings.SpiWarningFramesIndistinguishable,
                                            frame.Name,
                                            otherframe.Name));
                                }
                            }
                        }
                    }
                }
            }
        }

        // check for VT2710
        private static void ValidateHwChannel(
            I2CConfig config, I2CChannelConfig channel, List<ValidationIssue> issues, IValidationService service)
        {
            // Repeats the caller's guard, so unassigned channels are ignored even when this is
            // called directly.
            if (channel.HardwareChannelId < 0)
            {
                return;
            }

            // A hardware channel that is not found, or that is a VN interface, ends the check
            // without an issue.
            HardwareChannel hwChannel = config.Parent.Hardware.GetChannelById(channel.HardwareChannelId);

            if (hwChannel == null || hwChannel.HardwareInterfaceType == HardwareInterfaceTypes.VN)
            {
                return;
            }

            // Pin usage is looked up in the VT-specific hardware configuration by the channel's
            // display name. When no connector entry is found, nothing is checked.
            var sensorConnector = VTUtils.GetPinUsageForChannel(config.Parent.Hardware.VTSpecificConfig, hwChannel.DisplayName);
            if (sensorConnector == null)
            {
                return;
            }

            // The pins at index 6 and 7 must both be set to I2C use. If either is not, one error
            // is added on the channel.
            if (sensorConnector.PinConfigurations[6].Usage != VTSystem.Common.SensorPinUsages.I2C ||
                sensorConnector.PinConfigurations[7].Usage != VTSystem.Common.SensorPinUsages.I2C)
            {
                service.AddError(issues, channel, LocalizedStrings.VT2710PinMappingNotValidForI2C);
            }
        }
    }
}
