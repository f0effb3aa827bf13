/*
 * Converts a BIN.LOG system time record into a DateTime, returning null instead of throwing when
 * the time is missing or invalid.
 */
using System;
using JaldaNex.OfflineMode.GUI.Services.Data;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    internal class BinLogHelper
    {
        /// <summary>
        /// Tries to convert BIN.LOG time stamp to DateTime.
        /// </summary>
        public static DateTime? TryConvertBinLogSystemTimeToDateTime(BinLogSystemTime binLogTime)
        {
            // A record equal to the struct's default value counts as having no timestamp.
            if (binLogTime.Equals(new BinLogSystemTime()))
            {
                return null;
            }

            try
            {
                // Fields out of range, such as month 13 or day 31 in April, throw
                // ArgumentOutOfRangeException and end up as null.
                return new DateTime(binLogTime.wYear, binLogTime.wMonth, binLogTime.wDay, binLogTime.wHour, binLogTime.wMinute, binLogTime.wSecond, binLogTime.wMilliseconds);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }
    }
}
