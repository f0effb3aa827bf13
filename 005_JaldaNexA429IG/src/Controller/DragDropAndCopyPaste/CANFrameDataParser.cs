/*
 * Converts between a send list word's settings and the FrameData carried by drag and drop or copy
 * and paste. CreateFrameData writes an ASCII handle
 * "A429LabelData;1;channel;label;parity;gap;defaults" next to the payload. ParseCANFrameProperties
 * reads the same seven fields back in that order. Parsing has three outcomes: default properties
 * for a null input, properties carrying only a label when there is no handle, and null when the
 * marker is absent, the type is not 1 or any field fails to parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using JaldaNex.DataExchange;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.FrameModel;

namespace JaldaNex.A429.IG.Controller.DragDropAndCopyPaste
{
    /// <summary>
    /// Parses FrameData received from a drag-or-drop operation
    /// </summary>
    internal static class CANFrameDataParser
    {
        public static A429WordProperties ParseCANFrameProperties(FrameData frameData)
        {
            if (frameData == null)
            {
                return new A429WordProperties();
            }

            // Without a handle, the label is the first payload byte, and only when the payload is
            // exactly four bytes; a four-byte payload starting with 10 gives Label 10, with every
            // other property left at its default.
            if (frameData != null && frameData.FrameHandle == null)
            {
                A429WordProperties properties = new A429WordProperties();
                if (frameData.Payload.Length == 4)
                {
                    properties.Label = frameData.Payload[0];
                }
                return properties;
            }

            string frameHandleAsString = Encoding.ASCII.GetString(frameData.FrameHandle);
            bool isValidFrameHandle = true;

            // Only the marker's presence is checked; the fields are then read by fixed position
            // from index 1.
            if (frameHandleAsString.Contains("A429LabelData"))
            {
                A429WordProperties properties = new A429WordProperties();

                string[] propertiesAsString = frameHandleAsString.Split(';');
                // Fewer than seven fields gives null; any fields beyond the seventh are ignored.
                if (propertiesAsString.Length >= 7)
                {
                    uint typeIdentifierRead;
                    isValidFrameHandle = uint.TryParse(propertiesAsString[1], out typeIdentifierRead);
                
                    // Type 1 is the value CreateFrameData writes; any other type falls through to
                    // null.
                    if (isValidFrameHandle
                        && typeIdentifierRead == 1)
                    {
                        uint channelNumberRead;
                        isValidFrameHandle = uint.TryParse(propertiesAsString[2], out channelNumberRead);
                        if (isValidFrameHandle)
                        {
                            // The channel number is not range-checked here; it is only tagged with
                            // the A429 bus type.
                            ApplicationChannel channel = new ApplicationChannel(channelNumberRead, BusType.BUS_A429);
                            properties.Channel = channel;

                            uint labelRead;
                            isValidFrameHandle = uint.TryParse(propertiesAsString[3], out labelRead);
                            if (isValidFrameHandle)
                            {
                                properties.Label = labelRead;

                                uint parityRead;
                                isValidFrameHandle = uint.TryParse(propertiesAsString[4], out parityRead);
                                // Parity is accepted only within the Hardware to Even range,
                                // so an out-of-range number never becomes an enum value.
                                if (isValidFrameHandle
                                    && parityRead >= (uint)A429Parity.Hardware
                                    && parityRead <= (uint)A429Parity.Even)
                                {
                                    properties.Parity = (A429Parity)parityRead;

                                    uint gapTimeRead;
                                    isValidFrameHandle = uint.TryParse(propertiesAsString[5], out gapTimeRead);
                                    if (isValidFrameHandle)
                                    {
                                        properties.GapTime = gapTimeRead;

                                        uint useChannelDefaultsRead;
                                        isValidFrameHandle = uint.TryParse(propertiesAsString[6], out useChannelDefaultsRead);
                                        if (isValidFrameHandle)
                                        {
                                            // Any nonzero number counts as true, so "2" also
                                            // enables channel defaults.
                                            properties.UseChannelDefaults = (useChannelDefaultsRead == 0) ? false : true;

                                            // This is the only place that returns filled
                                            // properties. For example,
                                            // "A429LabelData;1;2;10;3;100;1" gives channel 2,
                                            // label 10, parity 3 if that lies within Hardware to
                                            // Even, gap 100 and defaults on. A failure at any
                                            // later field discards the values already set.
                                            return properties;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // if fall-through all uint-TryParsers fail, use old behavior
            return null;
        }

        public static FrameData CreateFrameData(Model.SendItemList.SendListItem sendListData)
        {
            FrameData transferData = new FrameData();

            // Field order must match the indexes the parser reads: 1 type, 2 channel, 3 label, 4
            // parity, 5 gap time, 6 defaults.
            string a429DataHandle = "";
            a429DataHandle = "A429LabelData";
            a429DataHandle += ";1"; // one indicates use A429 Send List
            a429DataHandle += ";" + sendListData.Frame.Channel.ChannelNumber;
            a429DataHandle += ";" + sendListData.Frame.Label;
            // Parity is written as a number so the parser can range-check it before casting it
            // back.
            a429DataHandle += ";" + (uint)sendListData.Frame.Parity;
            a429DataHandle += ";" + sendListData.Frame.GapTime;
            a429DataHandle += ";" + ((sendListData.Frame.UseChannelDefaults) ? 1u : 0u);
            // ASCII here matches the Encoding.ASCII decoding in ParseCANFrameProperties.
            transferData.FrameHandle = Encoding.ASCII.GetBytes(a429DataHandle);
            // The payload travels unchanged; the parser does not read it when a handle is present.
            transferData.Payload = sendListData.Frame.FramePayload;

            return transferData;
        }
    }
}
