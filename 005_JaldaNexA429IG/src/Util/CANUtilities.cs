using System;
using JaldaNex.A429.IG.View.Presenters;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    ///     Tool for work with IDs and labels
    /// </summary>
    internal static class CANUtilities
    {
        /// <summary>
        /// Maximum CAN ID for extended IDs.
        /// </summary>
        internal static readonly uint MaxCanIdExtended = 0x1FFFFFFF;
        
        /// <summary>
        /// Maximum CAN ID for non-extended IDs.
        /// </summary>
        internal static readonly uint MaxCanIdRegular = 0x7FF;

        internal static bool AreCANIDsEquivalent(uint firstCANID, uint secondCANID)
        {
            return (firstCANID == secondCANID);
        }

        /// <summary>
        ///     Gets the time in ns for a gap.
        /// </summary>
        /// <remarks>
        ///     This method is used to determine the trigger gap between two transmitted messages.
        ///     If the channel settings are missing or the channel is inactive, 0 is returned.
        /// </remarks>
        /// <param name="gap">gap</param>
        /// <param name="chSettings">channel settings. If null, 0 is returned.</param>
        /// <param name="useChannelDefaultGap"> 
        /// if true: use the channel settings in chSettings to calulate the gap 
        /// if false use the gap parameter for ns calculation.
        /// </param>
        internal static long A429Gap2NanoSeconds(double gap, A429ChannelSettings chSettings, bool useChannelDefaultGap)
        {
            long gapNanoSeconds = 100000;
            double gapValue = gap;
            // An inactive channel or null settings yield 0, not the 100000 initial value.
            if (chSettings != null && chSettings.ChannelActive) {
                if (useChannelDefaultGap)
                    gapValue = chSettings.Gap;

                uint baudrate = 100000;
                // A baud rate of 0 or 1 falls back to 100000 bps, which also prevents division by
                // zero.
                if (chSettings.Baudrate > 1 ) {
                    baudrate = chSettings.Baudrate;
                }

                // Example: a gap of 4 at 100000 bps gives 1e9 × 4 / 100000 = 40000 ns. The cast
                // truncates toward zero.
                gapNanoSeconds = (long)(Math.Pow(10, 9) * gapValue / (double)baudrate);
                return gapNanoSeconds;
            }

            return 0;
        }

        #region private_methods

        /// <summary>
        ///Converts a string in A.429 format (with parity..) to uint representation in the CAN bus.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="defaultValue">default value used in case parsing the input to the label fails.</param>
        /// <returns>returns an uint label</returns>
        private static uint GetLabelIdentifierFromString(string input, uint defaultValue)
        {
            uint label = 0;
            // A null input throws here because Length is read before any null check. A label that
            // fails to parse gives 0, not defaultValue.
            if (input.Length < 1)
                return defaultValue;
            
            uint? result = ParseLabelOctal(input);
            if (result.HasValue)
                label = result.Value;

            return label;
        }

        internal static uint? ParseLabelOctal(string label)
        {
            uint parsedLabel;
            if (string.IsNullOrWhiteSpace(label)) {
                return null;
            }

            try {
                // Only trailing 'o' suffixes are stripped before the base-8 parse, so "377o" gives
                // 255. Invalid digits or overflow return null.
                parsedLabel = Convert.ToUInt32(label.TrimEnd('o'), 8);

                return parsedLabel;
            }
            catch (Exception) {
                return null;
            }
        }


        internal static string LabelToOctalString(uint label)
        {
            // Labels are padded to at least three octal digits with an 'o' suffix, so 8 becomes
            // "010o".
            return Convert.ToString(label, 8).PadLeft(3, '0') + "o";
        }

        internal static uint GetCANIdentifierFromString(FramePresenter presenter)
        {
            // The default is read before parsing, so the send list item and frame must exist even
            // when the ID parses.
            uint defValue = presenter.GetSendListItem().Frame.Label;

            uint? result = ParseLabelOctal(presenter.ID);
            if (result.HasValue) {
                return result.Value;
            }
            return defValue;
        }

        #endregion private_methods
    }
}
