/*
 * Holds the values of a configuration dialog's input fields, plus integer handles that identify
 * each field. Start and Length are kept as strings, and the others as numbers or a date.
 */
using System;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    public class ValidationData
    {
        #region Validation Validation of Strings

        public string Start { get; set; }

        public string Length { get; set; }

        public DateTime Date { get; set; }

        public double SetTimeAxisTo { get; set; }

        public double RestrictDataTo { get; set; }

        public double ShiftPercentage { get; set; }

        public double ShiftWhen { get; set; }

        public double TextBuffer { get; set; }

        public long RefreshTime { get; set; }

        public int MaxToolTipLength { get; set; }

        public int ExpandPercentage { get; set; }

        /// <summary>
        /// The handles run from 0 to 10, one for each property above, in the order the properties
        /// are declared.
        /// </summary>
        public const int cStartHandle = 0;
        public const int cLengthHandle = 1;
        public const int cDateHandle = 2;
        public const int cSetTimeAxisTo = 3;
        public const int cRestrictDataTo = 4;
        public const int cShiftPercentage = 5;
        public const int cShiftWhen = 6;
        public const int cTextBuffer = 7;
        public const int cRefreshTime = 8;
        public const int cMaxToolTipLength = 9;
        public const int cExpandPercentage = 10;
        #endregion
    }
}
