using System.Text;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// Breaks long tooltip text into lines of 100 characters and cuts it off at 500 characters.
    /// </summary>
    class ToolTipUtils
    {
        // The amount of characters which a tooltip has at one line. 
        private static int TOOLTIP_LINE_LENGTH = 100;
        // The amount of characters which a tooltip can have maximal
        private static int TOOLTIP_MAX_LENGTH = 500;

        /// <summary>
        /// Formats a tooltipText to a text which has a maximum amount of lines and insert '...'
        /// if the tooltipText is longer than the maximum amount of lines.
        /// </summary>
        /// <param name="stringToFormat">The tooltip text which shall be formatted.</param>
        public static string GetFormattedToolTip(string stringToFormat)
        {
            StringBuilder tooltipBuilder = new StringBuilder();
            int stringToFormatLength = stringToFormat.Length;

            // if the tooltip has zero lines, take it unformatted
            if (stringToFormatLength > 0)
            {
                // if the lines aren't enough, take it unformted
                int rest = stringToFormatLength / TOOLTIP_LINE_LENGTH;
                // Text shorter than one full line is returned as it is. For example, a
                // 99-character tooltip gets no line break.
                if (rest >= 1)
                {
                    // i counts the full lines already appended, so i * TOOLTIP_LINE_LENGTH is
                    // where the next slice starts in the source text.
                    int i = 0;
                    // while the maximum of the amount of lines isn't reached and there 
                    // is space enough to append a line
                    while (tooltipBuilder.Length < TOOLTIP_MAX_LENGTH && tooltipBuilder.Length <= stringToFormat.Length - TOOLTIP_LINE_LENGTH)
                    {
                        // append a single line of 100 chars
                        tooltipBuilder.AppendLine(stringToFormat.Substring(i * TOOLTIP_LINE_LENGTH, TOOLTIP_LINE_LENGTH));
                        i++;
                    }

                    // checks if the maximum of lines isn't reached and the stringToFormat isn't finished
                    if (i * TOOLTIP_LINE_LENGTH < stringToFormat.Length && tooltipBuilder.Length < TOOLTIP_MAX_LENGTH)
                    {
                        // append the rest of the stringToFormat that isn't fully 100 chars wide
                        string lastline = stringToFormat.Substring(i * TOOLTIP_LINE_LENGTH, stringToFormat.Length - i * TOOLTIP_LINE_LENGTH);
                        // AppendLine also adds the newline characters, so the builder's length
                        // runs ahead of the source offset. Both loop checks compare against the
                        // builder's length.
                        tooltipBuilder.AppendLine(lastline);
                    }
                    // this appens if the maximum of lines is reached
                    if (tooltipBuilder.Length >= TOOLTIP_MAX_LENGTH)
                    {
                        // insert the '...' 
                        tooltipBuilder.Insert(TOOLTIP_MAX_LENGTH - 3, "...");
                        // and returns the tooltip with the maximum length (500)
                        return tooltipBuilder.ToString().Substring(0, TOOLTIP_MAX_LENGTH);
                    }
                    // Text that fits under the limit ends with a trailing newline from AppendLine.
                    // For example, 250 characters give two full lines plus a 50-character line.
                    return tooltipBuilder.ToString();
                }
            }
            // unformatted return for a string with zero Lines
            return stringToFormat;
        }
    }
}
