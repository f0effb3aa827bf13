/*
 * Classifies LIN node-configuration command types and converts them to display strings and to the
 * PCI/SID byte pair that identifies them on the bus. Per-version predicates list which requests,
 * positive responses and negative responses each reconfiguration version knows, and the combined
 * predicates OR those sets together. GetReconfCommandType decodes a stress entry's frame by
 * running candidate types from the matching predicate set through ReconfCommandType2PCIAndSID and
 * comparing the pair with data bytes 1 and 2, or bytes 1 and 3 for negatives. It then drops the
 * match through IsReconfCommandTypeSupported when the channel's version, found by
 * GetReconfigurationVersion, does not include that type. All members are static and share no
 * state.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using Vector.Sax;
using Vector.UI;
using Vector.UI.Controls;
using ZenraRo.Options.LIN;
using ZenraRo.Options.LIN.Setup;
using ZenraRo.StatisticMessages;
using JaldaNex.LIN;
using ZenraRo.Threading;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    /// Class DiagAuxData
    /// </summary>
    internal class DiagAuxData
    {
        /// <summary>
        /// Constructor for DiagAuxData
        /// </summary>
        public DiagAuxData()
        {
        }

        /// <summary>
        /// Check whether a ReconfCommandType is a configuration request
        /// </summary>
        /// <param name="cmdType"> Reconfiguration type </param>
        /// <returns> True if it is a request of any supported version</returns> 
        public static bool IsConfigRequest(ReconfCommandType cmdType)
        {
            // A type counts as a request if any version lists it. The LIN 2.1, J2602 and ISO 17987
            // sets each build on the LIN 2.0 set, so this is the LIN 2.0 requests plus
            // AssignFrameIDRange, SaveConfiguration and TargetedReset.
            return IsConfigRequest_LIN20(cmdType) || IsConfigRequest_LIN21AndHigher(cmdType) || IsConfigRequest_J2602(cmdType) || IsConfigRequest_ISO17987(cmdType);
        }

        /// <summary>
        /// Check whether a ReconfCommandType is a configuration response
        /// </summary>
        /// <param name="cmdType"> Reconfiguration type </param>
        /// <returns> True if it is not a request</returns> 
        public static bool IsConfigResponse(ReconfCommandType cmdType)
        {
            // This is defined purely as not-a-request, so UnknownCommand and any value outside the
            // request lists also count as a response. Use the Positive or Negative checks to test
            // for a real response.
            return !(IsConfigRequest(cmdType));
        }

        /// <summary>
        /// Check whether a ReconfCommandType is a positive configuration response
        /// </summary>
        /// <param name="cmdType"> Reconfiguration type </param>
        /// <returns> True if it is a positive response of any supported version</returns> 
        public static bool IsConfigResponse_Positive(ReconfCommandType cmdType)
        {
            // Union of all positive sets: the LIN 2.0 positives plus AssignFrameIDRange_Pos,
            // SaveConfiguration_Pos and TargetedReset_Pos.
            return IsConfigResponse_Positive_LIN20(cmdType) || IsConfigResponse_Positive_LIN21AndHigher(cmdType) || IsConfigResponse_Positive_J2602(cmdType) || IsConfigResponse_Positive_ISO17987(cmdType);
        }

        /// <summary>
        /// Check whether a ReconfCommandType is a negative configuration response
        /// </summary>
        /// <param name="cmdType"> Reconfiguration type </param>
        /// <returns> True if it is a negative response of any supported version</returns> 
        public static bool IsConfigResponse_Negative(ReconfCommandType cmdType)
        {
            // Union of all negative sets: the LIN 2.0 negatives plus AssignFrameIDRange_Neg,
            // SaveConfiguration_Neg and TargetedReset_Neg.
            return IsConfigResponse_Negative_LIN20(cmdType) || IsConfigResponse_Negative_LIN21AndHigher(cmdType) || IsConfigResponse_Negative_J2602(cmdType) || IsConfigResponse_Negative_ISO17987(cmdType);
        }

        /// <summary>
        /// Base request set that the LIN 2.1 and J2602 checks extend, and that ISO 17987 inherits
        /// through LIN 2.1.
        /// </summary>
        public static bool IsConfigRequest_LIN20(ReconfCommandType cmdType)
        {
            switch (cmdType)
            {
                case ReconfCommandType.AssignNAD:
                case ReconfCommandType.AssignFrameID:
                case ReconfCommandType.ConditionalChangeNAD:
                case ReconfCommandType.DataDump:
                case ReconfCommandType.ReadByID:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The LIN 2.0 set is checked first, so the switch below only has to add the two requests
        /// that LIN 2.1 introduces.
        /// </summary>
        public static bool IsConfigRequest_LIN21AndHigher(ReconfCommandType cmdType)
        {
            if (IsConfigRequest_LIN20(cmdType))
            {
                return true;
            }

            switch (cmdType)
            {
                case ReconfCommandType.AssignFrameIDRange:
                case ReconfCommandType.SaveConfiguration:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// J2602 takes the LIN 2.0 requests plus TargetedReset only, so AssignFrameIDRange and
        /// SaveConfiguration are not part of this set.
        /// </summary>
        public static bool IsConfigRequest_J2602(ReconfCommandType cmdType)
        {
            if (IsConfigRequest_LIN20(cmdType))
            {
                return true;
            }

            switch (cmdType)
            {
                case ReconfCommandType.TargetedReset:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsConfigRequest_ISO17987(ReconfCommandType cmdType)
        {
            // ISO 17987 equals the LIN 2.1 set with ConditionalChangeNAD removed, so it keeps
            // AssignFrameIDRange and SaveConfiguration but not TargetedReset.
            return IsConfigRequest_LIN21AndHigher(cmdType) && !(cmdType == ReconfCommandType.ConditionalChangeNAD);
        }

        public static bool IsConfigResponse_Positive_ISO17987(ReconfCommandType cmdType)
        {
            // Positive responses follow the same rule: the LIN 2.1 positives minus
            // ConditionalChangeNAD_Pos.
            return IsConfigResponse_Positive_LIN21AndHigher(cmdType) && !(cmdType == ReconfCommandType.ConditionalChangeNAD_Pos);
        }

        public static bool IsConfigResponse_Negative_ISO17987(ReconfCommandType cmdType)
        {
            // Negative responses follow the same rule: the LIN 2.1 negatives minus
            // ConditionalChangeNAD_Neg.
            return IsConfigResponse_Negative_LIN21AndHigher(cmdType) && !(cmdType == ReconfCommandType.ConditionalChangeNAD_Neg);
        }

        public static bool IsConfigResponse_Positive_LIN20(ReconfCommandType cmdType)
        {
            switch (cmdType)
            {
                case ReconfCommandType.AssignNAD_Pos:
                case ReconfCommandType.AssignFrameID_Pos:
                case ReconfCommandType.ConditionalChangeNAD_Pos:
                case ReconfCommandType.DataDump_Pos:
                // ReadByID has three positive variants, which ReconfCommandType2PCIAndSID gives
                // the same SID but different PCIs. A single ReadByID_Neg covers all of them.
                case ReconfCommandType.ReadByID_0_Pos:
                case ReconfCommandType.ReadByID_1_Pos:
                case ReconfCommandType.ReadByID_16_31_Pos:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Extends the LIN 2.0 positives with the two LIN 2.1 additions, mirroring the request
        /// check.
        /// </summary>
        public static bool IsConfigResponse_Positive_LIN21AndHigher(ReconfCommandType cmdType)
        {
            if (IsConfigResponse_Positive_LIN20(cmdType))
            {
                return true;
            }

            switch (cmdType)
            {
                case ReconfCommandType.AssignFrameIDRange_Pos:
                case ReconfCommandType.SaveConfiguration_Pos:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// LIN 2.0 positives plus TargetedReset_Pos only.
        /// </summary>
        public static bool IsConfigResponse_Positive_J2602(ReconfCommandType cmdType)
        {
            if (IsConfigResponse_Positive_LIN20(cmdType))
            {
                return true;
            }

            switch (cmdType)
            {
                case ReconfCommandType.TargetedReset_Pos:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsConfigResponse_Negative_LIN20(ReconfCommandType cmdType)
        {
            switch (cmdType)
            {
                case ReconfCommandType.AssignNAD_Neg:
                case ReconfCommandType.AssignFrameID_Neg:
                case ReconfCommandType.ConditionalChangeNAD_Neg:
                case ReconfCommandType.DataDump_Neg:
                // Only one negative type exists for ReadByID, unlike the three positive variants.
                case ReconfCommandType.ReadByID_Neg:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// LIN 2.0 negatives plus the two LIN 2.1 additions.
        /// </summary>
        public static bool IsConfigResponse_Negative_LIN21AndHigher(ReconfCommandType cmdType)
        {
            if (IsConfigResponse_Negative_LIN20(cmdType))
            {
                return true;
            }

            switch (cmdType)
            {
                case ReconfCommandType.AssignFrameIDRange_Neg:
                case ReconfCommandType.SaveConfiguration_Neg:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// LIN 2.0 negatives plus TargetedReset_Neg only.
        /// </summary>
        public static bool IsConfigResponse_Negative_J2602(ReconfCommandType cmdType)
        {
            if (IsConfigResponse_Negative_LIN20(cmdType))
            {
                return true;
            }

            switch (cmdType)
            {
                case ReconfCommandType.TargetedReset_Neg:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Convert an ReconfCommandType to a string
        /// </summary>
        /// <param name="type"> Reconfiguration type </param>
        /// <returns> string value of a ReconfCommandType</returns> 
        public static string ReconfCommandType2String(ReconfCommandType type)
        {
            // Requests map to a bare command label. Responses append a space and the positive or
            // negative slave-response label to the same command label, so each response text
            // starts with its request's text.
            switch (type)
            {
                case ReconfCommandType.AssignNAD:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_NAD;
                case ReconfCommandType.AssignFrameID:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_FRAME_ID;
                case ReconfCommandType.ReadByID:
                    return Strings.STR_DIAG_COMMAND_READ_BY_IDENTIFIER;
                case ReconfCommandType.ConditionalChangeNAD:
                    return Strings.STR_DIAG_COMMAND_CONDITIONAL_CHANGE_NAD;
                case ReconfCommandType.DataDump:
                    return Strings.STR_DIAG_COMMAND_Data_Dump;
                case ReconfCommandType.SaveConfiguration:
                    return Strings.STR_DIAG_COMMAND_SAVE_CONFIGURATION;
                case ReconfCommandType.AssignFrameIDRange:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_FRAME_ID_RANGE;
                case ReconfCommandType.AssignNAD_Pos:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_NAD + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.AssignFrameID_Pos:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_FRAME_ID + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.ReadByID_0_Pos:
                    // The three ReadByID positive variants are told apart by an inserted
                    // identifier range. For example, the ID 1 variant reads as the
                    // read-by-identifier label, then " (ID=1) ", then the positive label. The
                    // negative variant carries no range.
                    return Strings.STR_DIAG_COMMAND_READ_BY_IDENTIFIER + " (ID=0) " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.ReadByID_1_Pos:
                    return Strings.STR_DIAG_COMMAND_READ_BY_IDENTIFIER + " (ID=1) " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.ReadByID_16_31_Pos:
                    return Strings.STR_DIAG_COMMAND_READ_BY_IDENTIFIER + " (ID=16-31) " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.ConditionalChangeNAD_Pos:
                    return Strings.STR_DIAG_COMMAND_CONDITIONAL_CHANGE_NAD + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.DataDump_Pos:
                    return Strings.STR_DIAG_COMMAND_Data_Dump + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.SaveConfiguration_Pos:
                    return Strings.STR_DIAG_COMMAND_SAVE_CONFIGURATION + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.AssignFrameIDRange_Pos:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_FRAME_ID_RANGE + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.AssignNAD_Neg:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_NAD + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE;
                case ReconfCommandType.AssignFrameID_Neg:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_FRAME_ID + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE;
                case ReconfCommandType.ReadByID_Neg:
                    return Strings.STR_DIAG_COMMAND_READ_BY_IDENTIFIER + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE;
                case ReconfCommandType.ConditionalChangeNAD_Neg:
                    return Strings.STR_DIAG_COMMAND_CONDITIONAL_CHANGE_NAD + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE;
                case ReconfCommandType.DataDump_Neg:
                    return Strings.STR_DIAG_COMMAND_Data_Dump + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE;
                case ReconfCommandType.SaveConfiguration_Neg:
                    return Strings.STR_DIAG_COMMAND_SAVE_CONFIGURATION + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE;
                case ReconfCommandType.AssignFrameIDRange_Neg:
                    return Strings.STR_DIAG_COMMAND_ASSIGN_FRAME_ID_RANGE + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE;
                case ReconfCommandType.TargetedReset:
                    return Strings.STR_DIAG_COMMAND_TARGETED_RESET;
                case ReconfCommandType.TargetedReset_Pos:
                    return Strings.STR_DIAG_COMMAND_TARGETED_RESET + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE;
                case ReconfCommandType.TargetedReset_Neg:
                    return Strings.STR_DIAG_COMMAND_TARGETED_RESET + " " + Strings.STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE;
                // UnknownCommand and any unlisted value, such as an out-of-range cast, give the
                // same unknown-command label.
                case ReconfCommandType.UnknownCommand:
                    return Strings.STR_DIAG_COMMAND_UNKNOWN_COMMAND;
                default:
                    return Strings.STR_DIAG_COMMAND_UNKNOWN_COMMAND;
            }
        }

        /// <summary>
        /// Convert a ReconfCommandType to protocol control information and service identifier
        /// </summary>
        /// <param name="type">Reconfiguration Type</param>
        /// <param name="pci">Protocol control information</param>
        /// <param name="sid">Service identifier</param>
        /// <returns>True if convert succeeded, else false</returns>
        public static bool ReconfCommandType2PCIAndSID(ReconfCommandType type, out byte pci, out byte sid)
        {
            // Request types without a PCI of their own fall through with 6, which the request
            // cases from AssignNAD to AssignFrameIDRange, except SaveConfiguration, rely on.
            pci = 0x6;
            // Positive responses use the request SID plus 0x40, so 0xB0 becomes 0xF0. Negative
            // responses reuse the request SID itself, which GetReconfCommandType compares with
            // data byte 3 rather than byte 2.
            switch (type)
            {
                case ReconfCommandType.AssignNAD:
                    sid = 0xB0;
                    break;
                case ReconfCommandType.AssignFrameID:
                    sid = 0xB1;
                    break;
                case ReconfCommandType.ReadByID:
                    sid = 0xB2;
                    break;
                case ReconfCommandType.ConditionalChangeNAD:
                    sid = 0xB3;
                    break;
                case ReconfCommandType.DataDump:
                    sid = 0xB4;
                    break;
                case ReconfCommandType.SaveConfiguration:
                    // Unlike the other LIN 2.x requests, SaveConfiguration uses PCI 1;
                    // TargetedReset below does the same.
                    pci = 0x1;
                    sid = 0xB6;
                    break;
                case ReconfCommandType.AssignFrameIDRange:
                    sid = 0xB7;
                    break;
                case ReconfCommandType.AssignNAD_Pos:
                    pci = 0x01;
                    sid = 0XF0;
                    break;
                case ReconfCommandType.AssignFrameID_Pos:
                    pci = 0x01;
                    sid = 0XF1;
                    break;
                // The three ReadByID positives share SID 0xF2 and differ only by PCI (6, 5 and 4),
                // so data byte 1 alone tells them apart.
                case ReconfCommandType.ReadByID_0_Pos:
                    pci = 0x06;
                    sid = 0XF2;
                    break;
                case ReconfCommandType.ReadByID_1_Pos:
                    pci = 0x5;
                    sid = 0xF2;
                    break;
                case ReconfCommandType.ReadByID_16_31_Pos:
                    pci = 0x4;
                    sid = 0xF2;
                    break;
                case ReconfCommandType.ConditionalChangeNAD_Pos:
                    pci = 0x1;
                    sid = 0xF3;
                    break;
                case ReconfCommandType.DataDump_Pos:
                    pci = 0x6;
                    sid = 0xF4;
                    break;
                case ReconfCommandType.SaveConfiguration_Pos:
                    pci = 0x1;
                    sid = 0xF6;
                    break;
                case ReconfCommandType.AssignFrameIDRange_Pos:
                    pci = 0x01;
                    sid = 0xF7;
                    break;
                // Each negative response of the LIN 2.0 and 2.1 commands uses PCI 3.
                case ReconfCommandType.AssignNAD_Neg:
                    pci = 0x3;
                    sid = 0xB0;
                    break;
                case ReconfCommandType.AssignFrameID_Neg:
                    pci = 0x3;
                    sid = 0xB1;
                    break;
                case ReconfCommandType.ReadByID_Neg:
                    pci = 0x3;
                    sid = 0xB2;
                    break;
                case ReconfCommandType.ConditionalChangeNAD_Neg:
                    pci = 0x3;
                    sid = 0xB3;
                    break;
                case ReconfCommandType.DataDump_Neg:
                    pci = 0x3;
                    sid = 0xB4;
                    break;
                case ReconfCommandType.SaveConfiguration_Neg:
                    pci = 0x3;
                    sid = 0xB6;
                    break;
                case ReconfCommandType.AssignFrameIDRange_Neg:
                    pci = 0x03;
                    sid = 0XB7;
                    break;
                case ReconfCommandType.TargetedReset:
                    pci = 0x01;
                    sid = 0XB5;
                    break;
                case ReconfCommandType.TargetedReset_Pos:
                    pci = 0x06;
                    sid = 0XF5;
                    break;
                // Unlike the other negatives, TargetedReset_Neg carries 0x7F as its SID and uses
                // PCI 6. GetReconfCommandType compares it with data byte 2 instead of byte 3.
                case ReconfCommandType.TargetedReset_Neg:
                    pci = 0x06;
                    sid = 0x7F;
                    break;
                // Unmapped values such as UnknownCommand zero both outputs and return false. The
                // loops in GetReconfCommandType test this result before comparing any bytes.
                default:
                    pci = 0;
                    sid = 0;
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Get the reconfiguration version of current stress entry
        /// </summary>
        /// <returns> Reconfiguration version</returns> 
        public static ReconfVersion GetReconfigurationVersion(StressEntryData entry)
        {
            // A missing channel, or a channel without LIN network info, leaves the version
            // undeterminable, and both cases end at NO_SUPPORT below.
            ChannelData chnData = entry.GetChannelData();

            if (chnData != null)
            {
                JaldaNex.LIN.ILINNetworkInfo linNetworkInfo = null;
                if ((linNetworkInfo = chnData.LINNetworkInfo) != null)
                {
                    // Several protocol variants collapse into one reconfiguration version. For
                    // example, LIN21 and LIN22 both give LIN_2_1_And_Higher, and OpenLoop is
                    // treated as LIN 2.0.
                    LINProtocolVersion linProtocol = linNetworkInfo.GetProtocolType();
                    switch (linProtocol)
                    {
                        case LINProtocolVersion.LIN13:
                        case LINProtocolVersion.LIN13CarbClassic:
                        case LINProtocolVersion.LIN13CarbEnhancedAndCarbExtended:
                        // The LIN 1.3 variants and Undefined get no reconfiguration support, the
                        // same result as any unlisted protocol value.
                        case LINProtocolVersion.Undefined:
                            return ReconfVersion.NO_SUPPORT;
                        case LINProtocolVersion.LIN20:
                        case LINProtocolVersion.LIN20CarbMulti:
                        case LINProtocolVersion.OpenLoop:
                            return ReconfVersion.LIN_2_0;
                        case LINProtocolVersion.LIN21:
                        case LINProtocolVersion.LIN22:
                            return ReconfVersion.LIN_2_1_And_Higher;
                        case LINProtocolVersion.ISO17897:
                            return ReconfVersion.ISO17987;
                        case LINProtocolVersion.J2602:
                            return ReconfVersion.J2602;
                        default:
                            return ReconfVersion.NO_SUPPORT;
                    }
                }
            }
            return ReconfVersion.NO_SUPPORT;
        }

        /// <summary>
        /// Get the command type of current ReconfCommand frame
        /// </summary>
        /// <returns> Command type of current reconfiguration frame</returns> 
        public static ReconfCommandType GetReconfCommandType(StressEntryData entry)
        {
            // Stays UnknownCommand when no candidate matches, when the frame ID is neither 0x3C
            // nor 0x3D, or when the match is not supported by the channel's version.
            ReconfCommandType cmdType = ReconfCommandType.UnknownCommand;

            byte pci = 0x0;
            byte sid = 0x0;
            bool suc = false;

            // Byte 1 is compared with the PCI, byte 2 with the SID (or 0x7F for negatives), and
            // byte 3 with the SID of negative responses. DataBytes must therefore hold at least
            // four entries, and byte 0 is never examined.
            byte datafiled1 = entry.Frame.RawSettings.DataBytes[1];
            byte datafiled2 = entry.Frame.RawSettings.DataBytes[2];
            byte datafiled3 = entry.Frame.RawSettings.DataBytes[3];

            //Command request or command response
            if (entry.Frame.Id == 0x3C) //master
            {
                //Check all command requests
                for (int i = 0; i < 26; i++)
                {
                    // Tries enum values 0 to 25 in order without breaking, so the last matching
                    // value is kept. For example, bytes 1 and 2 of 0x06 and 0xB0 select AssignNAD.
                    if (IsConfigRequest((ReconfCommandType)i))
                    {
                        // Checking the return value keeps the zeroed outputs of an unmapped type
                        // from matching a frame whose bytes are zero.
                        suc = ReconfCommandType2PCIAndSID((ReconfCommandType)i, out pci, out sid);
                        if (suc)
                        {
                            if ((datafiled1 == pci) && (datafiled2 == sid))
                            {
                                cmdType = (ReconfCommandType)i;
                            }
                        }
                    }
                }
            }
            else if (entry.Frame.Id == 0x3D)//slave
            {
                //Command response positive or nagative
                if (datafiled2 != 0x7F)
                {
                    //Check all command response positive
                    for (int i = 0; i < 26; i++)
                    {
                        // Positive case, reached because byte 2 is not 0x7F. For example, bytes 1
                        // and 2 of 0x05 and 0xF2 select ReadByID_1_Pos, and 0x01 and 0xF0 select
                        // AssignNAD_Pos.
                        if (IsConfigResponse_Positive((ReconfCommandType)i))
                        {
                            suc = ReconfCommandType2PCIAndSID((ReconfCommandType)i, out pci, out sid);
                            if (suc)
                            {
                                if ((datafiled1 == pci) && (datafiled2 == sid))
                                {
                                    cmdType = (ReconfCommandType)i;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //Check all command response negative
                    for (int i = 0; i < 26; i++)
                    {
                        // Negative case, where the rejected request SID sits in byte 3. For
                        // example, bytes 1 to 3 of 0x03, 0x7F and 0xB2 select ReadByID_Neg.
                        if (IsConfigResponse_Negative((ReconfCommandType)i))
                        {
                            suc = ReconfCommandType2PCIAndSID((ReconfCommandType)i, out pci, out sid);
                            if (suc)
                            {
                                // This branch already knows byte 2 is 0x7F, so for
                                // TargetedReset_Neg only byte 1 being 6 decides the match. The
                                // other negatives need PCI 3 and therefore never collide with it.
                                byte sic = (i == (int)ReconfCommandType.TargetedReset_Neg) ? datafiled2 : datafiled3; // "Targeted_Reset" command processes multiple SIC,SID is in datafield2, not datafeild3
                                if ((datafiled1 == pci) && (sic == sid))
                                {
                                    cmdType = (ReconfCommandType)i;
                                }
                            }
                        }
                    }
                }
            }
            if (cmdType != ReconfCommandType.UnknownCommand)
            {
                // This is the final filter against the channel's protocol. A ConditionalChangeNAD
                // request on an ISO 17987 channel, or a TargetedReset on a LIN 2.1 channel, is
                // reported as UnknownCommand, and a channel without network info rejects every
                // type.
                if (!IsReconfCommandTypeSupported(entry, cmdType))
                {
                    cmdType = ReconfCommandType.UnknownCommand;
                }
            }

            return cmdType;
        }

        /// <summary>
        /// Check the reconfiguration command type of current stress entry supported or not
        /// </summary>
        /// <param name="entry"> Current stress entry </param>
        /// <param name="type"> Reconfiguration command type </param>
        /// <returns> Supported or not </returns> 
        public static bool IsReconfCommandTypeSupported(StressEntryData entry, ReconfCommandType type)
        {
            bool supported = false;

            // The version is looked up again from the entry's channel on each call rather than
            // cached.
            ReconfVersion ver = GetReconfigurationVersion(entry);

            // Each version accepts the union of its request, positive and negative sets.
            // NO_SUPPORT and unlisted versions accept nothing, which makes GetReconfCommandType
            // return UnknownCommand.
            switch (ver)
            {
                case ReconfVersion.LIN_2_0:
                    supported = IsConfigRequest_LIN20(type) || IsConfigResponse_Positive_LIN20(type) || IsConfigResponse_Negative_LIN20(type);
                    break;
                case ReconfVersion.LIN_2_1_And_Higher:
                    supported = IsConfigRequest_LIN21AndHigher(type) || IsConfigResponse_Positive_LIN21AndHigher(type) || IsConfigResponse_Negative_LIN21AndHigher(type);
                    break;
                case ReconfVersion.ISO17987:
                    supported = IsConfigRequest_ISO17987(type) || IsConfigResponse_Positive_ISO17987(type) || IsConfigResponse_Negative_ISO17987(type);
                    break;
                case ReconfVersion.J2602:
                    supported = IsConfigRequest_J2602(type) || IsConfigResponse_Positive_J2602(type) || IsConfigResponse_Negative_J2602(type);
                    break;
                case ReconfVersion.NO_SUPPORT:
                default:
                    supported = false;
                    break;
            }
            return supported;
        }
    }
}
