// Stand-in for the host's shared value types (namespace JaldaNex.SharedUtilsNET): creates the text formatter of a time
// axis display mode. Seconds: "12.345678"; long time: "[d.]hh:mm:ss.ffffff"; absolute time: the time of day
// "HH:mm:ss.ffffff" on the given date, counted from the reference date.
using System;
using System.Globalization;

namespace JaldaNex.SharedUtilsNET
{
    public static class VXAxisScalingStrategyFactory
    {
        public static IXAxisTextFormatter CreateTextFormatter(XAxisMode mode)
        {
            switch (mode)
            {
                case XAxisMode.eLongTime:
                    return new LongTimeFormatter();
                case XAxisMode.eAbsoluteTime:
                    return new AbsoluteTimeFormatter();
                default:
                    return new SecondsFormatter();
            }
        }

        private class SecondsFormatter : IXAxisTextFormatter
        {
            public VString GetDialogTimeString(long time, ref VAbsoluteTime referenceDate)
            {
                return GetDialogDifferenceTimeString(time);
            }

            public VString GetDialogDifferenceTimeString(long difference)
            {
                return new VString((difference / 1e9).ToString("F6", CultureInfo.InvariantCulture));
            }

            public bool ParseDialogTimeString(ref long time, ref VString text, int year, int month, int day, ref VAbsoluteTime referenceDate)
            {
                return ParseDialogDifferenceTimeString(ref time, ref text);
            }

            public bool ParseDialogDifferenceTimeString(ref long difference, ref VString text)
            {
                double seconds;
                if (!double.TryParse(text.GetStrBuffer().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)
                    || Math.Abs(seconds) > long.MaxValue / 1e9)
                {
                    return false;
                }
                difference = (long)Math.Round(seconds * 1e9);
                return true;
            }
        }

        private class LongTimeFormatter : IXAxisTextFormatter
        {
            public virtual VString GetDialogTimeString(long time, ref VAbsoluteTime referenceDate)
            {
                return GetDialogDifferenceTimeString(time);
            }

            public VString GetDialogDifferenceTimeString(long difference)
            {
                TimeSpan span = TimeSpan.FromTicks(difference / 100);
                string text = span.ToString(@"hh\:mm\:ss\.ffffff", CultureInfo.InvariantCulture);
                if (span.Days != 0)
                {
                    text = span.Days.ToString(CultureInfo.InvariantCulture) + "." + text;
                }
                return new VString(span < TimeSpan.Zero ? "-" + text : text);
            }

            public virtual bool ParseDialogTimeString(ref long time, ref VString text, int year, int month, int day, ref VAbsoluteTime referenceDate)
            {
                return ParseDialogDifferenceTimeString(ref time, ref text);
            }

            public bool ParseDialogDifferenceTimeString(ref long difference, ref VString text)
            {
                TimeSpan span;
                if (!TimeSpan.TryParse(text.GetStrBuffer().Trim(), CultureInfo.InvariantCulture, out span))
                {
                    return false;
                }
                difference = span.Ticks * 100;
                return true;
            }
        }

        private class AbsoluteTimeFormatter : LongTimeFormatter
        {
            public override VString GetDialogTimeString(long time, ref VAbsoluteTime referenceDate)
            {
                DateTime point = referenceDate.GetDateTime().AddTicks(time / 100);
                return new VString(point.ToString("HH:mm:ss.ffffff", CultureInfo.InvariantCulture));
            }

            public override bool ParseDialogTimeString(ref long time, ref VString text, int year, int month, int day, ref VAbsoluteTime referenceDate)
            {
                TimeSpan timeOfDay;
                if (!TimeSpan.TryParse(text.GetStrBuffer().Trim(), CultureInfo.InvariantCulture, out timeOfDay)
                    || timeOfDay < TimeSpan.Zero || timeOfDay >= TimeSpan.FromDays(1))
                {
                    return false;
                }
                DateTime point = new DateTime(year, month, day).Add(timeOfDay);
                time = (point - referenceDate.GetDateTime()).Ticks * 100;
                return true;
            }
        }
    }
}
