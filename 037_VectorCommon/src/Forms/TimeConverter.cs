namespace Vector.Common.Forms
{
  using System;
  using System.Numerics;
  using System.Text.RegularExpressions;
  using Vector.Common.Properties;

  /// <summary>
  /// Represents a converter for times. It allows some flexibility when entering a time, but not all possibilities.
  /// </summary>
  internal abstract class TimeConverter
  {
    #region Constants

    /// <summary>
    /// One tick is 100 ns, so a second is 10,000,000 ticks and a day 86,400 × 10,000,000; these
    /// match DateTime ticks even though the names say Ns.
    /// </summary>
    protected const long mFactorDaysInNs = 864000000000;
    protected const long mFactorHoursInNs = 36000000000;
    protected const long mFactorMinutesInNs = 600000000;
    protected const long mFactorSecondsInNs = 10000000;

    #endregion


    #region Protected fields

    /// <summary> Error message </summary>
    protected string mErrorMessage;

    #endregion


    #region Abstract methods

    public abstract string ConvertTimeToString(long simTime, bool timeIsInTicks);

    #endregion


    #region Public constructor

    /// <summary>
    /// Constructor for TimeConverter
    /// </summary>
    protected TimeConverter()
    {
    }

    #endregion


    #region Public methods

    /// <summary>
    /// Converts the user given time string in FullTime-, DateAndFullTime- or relative representation to a simulation
    /// time.
    /// </summary>
    /// <param name="simTime">Long value representing the entered time</param>
    /// <param name="timeString">String value representing the entered time</param>
    /// <param name="errorMessage">Reference for error messages.</param>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <param name="day"></param>
    /// <returns></returns>
    public virtual bool ParseTimeString(ref long simTime, ref string timeString, ref string errorMessage, int year = 1, int month = 1, int day = 1)
    {
      // Cleared so that only a message from this parse can be handed back.
      this.mErrorMessage = null;

      // An empty or null string is accepted and leaves simTime unchanged.
      if (!string.IsNullOrEmpty(timeString))
      {
        if (this.ParseTimeValue(timeString, ref simTime))
        {
          // Conversion successful
        }
        else
        {
          errorMessage = this.mErrorMessage;
          return false;
        }
      }

      return true;
    }

    #endregion


    #region Protected methods

    /// <summary>
    /// Converts the user given time string in FullTime-, DateAndFullTime- or relative representation to a
    /// simulation time.
    /// </summary>
    /// <param name="valueToConvert">String value to be converted</param>
    /// <param name="resultTime">Resulting simulation time representation</param>
    /// <returns></returns>
    protected bool ParseTimeValue(string valueToConvert, ref long resultTime)
    {
      BigInteger days;
      BigInteger hours;
      BigInteger minutes;
      BigInteger seconds;
      BigInteger nanosecs;
      // Used to find the first non-zero digit of a fraction, which tells how many leading zeros it
      // has.
      char[] discreteNumbers = new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9' };

      try
      {
        Match matchResult;

        // Every group is optional, so an absent unit parses as 0.
        if (this.TryToMatchInput(valueToConvert, out matchResult))
        {
          string matchValue = matchResult.Groups["days"].Value;
          days = string.IsNullOrEmpty(matchValue) ? 0 : BigInteger.Parse(matchValue);
          matchValue = matchResult.Groups["hours"].Value;
          hours = string.IsNullOrEmpty(matchValue) ? 0 : BigInteger.Parse(matchValue);
          matchValue = matchResult.Groups["minutes"].Value;
          minutes = string.IsNullOrEmpty(matchValue) ? 0 : BigInteger.Parse(matchValue);
          matchValue = matchResult.Groups["seconds"].Value;
          seconds = string.IsNullOrEmpty(matchValue) ? 0 : BigInteger.Parse(matchValue);
          matchValue = matchResult.Groups["nanos"].Value;
          nanosecs = string.IsNullOrEmpty(matchValue) ? 0 : BigInteger.Parse(matchValue);

          // The fraction digits are scaled to ticks (seven digits per second) through 10^(6 -
          // fractionLength) at the multiplication below.
          int fractionLength = 6;
          if (!string.IsNullOrEmpty(matchValue))
          {
            // Check if fractions starts with 0's
            if (matchValue.StartsWith("0"))
            {
              // Determine the length of the fraction without leading 0
              fractionLength = matchValue.IndexOfAny(discreteNumbers);

              // Cut off if more than 7 digits are given 
              if (matchValue.Length >= 7 && fractionLength > 6)
              {
                this.mErrorMessage = Resources.DTC_Warning_NumberTooSmall;
                int missingZeroValues = fractionLength - 6;
                nanosecs = nanosecs / (BigInteger)Math.Pow(10.0, missingZeroValues);
              }
              else
              {
                // Determine how many digits the fraction has
                for (BigInteger temp = nanosecs; temp >= 10; temp /= 10, fractionLength++)
                {
                  // Determine length of fraction
                }
              }
            }
            else
            {
              // Check if fraction has less than 7 digits
              if (matchValue.Length < 7)
              {
                // Determine how many digits the fraction has
                BigInteger temp = nanosecs;
                // For a fraction without leading zeros, fractionLength ends up as the digit count
                // minus one; "5" gives 0 and scales to 5,000,000 (0.5 s), while "25" gives 1 and
                // scales to 2,500,000.
                int missingDigits = 6;
                for (; temp >= 10; temp /= 10, missingDigits--)
                {
                  // Determine length of fraction
                }

                fractionLength = fractionLength - missingDigits;
              }
            }
          }

          // Example: ".05" gives fractionLength 1, so 5 × 10^5 = 500,000 ticks = 0.05 s; seven
          // digits such as "1234567" are taken unchanged.
          nanosecs = nanosecs * (BigInteger)Math.Pow(10, 7 - fractionLength - 1);

          // Handle 12h input with AM/PM suffix
          string timeFormat = matchResult.Groups["timeFormat"].Value;
          if (!string.IsNullOrEmpty(timeFormat))
          {
            // 0 to 11 PM become 12 to 23; 12 PM stays 12.
            if (string.Equals("PM", timeFormat, StringComparison.OrdinalIgnoreCase))
            {
              // AM/PM time: 12PM ≡ 12 <= 12 ; 1PM ≡ 1 <= 13 ; ... 11PM ≡ 11 <= 23 and applies to values from 1-11 
              hours = hours < 12 ? hours + 12 : hours;
            }
            else if (string.Equals("AM", timeFormat, StringComparison.OrdinalIgnoreCase))
            {
              // 12 AM becomes hour 0; hours above 12 with AM are rejected.
              if (12 == hours)
              {
                // AM/PM time: 12AM ≡ 12 <= 00 ; 1AM ≡ 1 <= 01 ; ... 11AM ≡ 11 <= 11 and applies to hour value 12
                hours -= 12;
              }
              else if (hours > 12)
              {
                this.mErrorMessage = Resources.DTC_Error_Invalid12hInput;
                return false;
              }
            }
          }

          // Recalculate time correctly
          if (!this.CheckAndRecalculateTime(ref nanosecs, ref days, ref hours, ref minutes, ref seconds))
          {
            return false;
          }
        }
        else
        {
          // Reached when none of the four input patterns matched.
          this.mErrorMessage = string.Format(Resources.DTC_Error_DateAndTimeFormat, Resources.DTC_Error_DateAndTimeString, Resources.DTC_Error_FullTimeString, Resources.DTC_Error_SecondsString);
          return false;
        }

        // Range check after normalization; only the seconds-only converter may keep more than 59
        // seconds.
        if (hours > 23 ||
            minutes > 59 ||
            nanosecs > 9999999 ||
            (seconds > 59 && this.GetType() != typeof(RelativeSecondsTimeConverter)))
        {
          this.mErrorMessage = string.Format(Resources.DTC_Error_InvalidValues, hours, minutes, seconds, nanosecs);
          return false;
        }
      }
      catch (FormatException format)
      {
        // A parse failure is reported through the message instead of propagating.
        this.mErrorMessage = string.Format(Resources.DTC_Error_GeneralFormatException, format.Message);
        return false;
      }

      // Calculate single simulation time nanoseconds
      days *= mFactorDaysInNs;
      hours *= mFactorHoursInNs;
      minutes *= mFactorMinutesInNs;
      seconds *= mFactorSecondsInNs;

      // Summed in BigInteger so that a huge day count can be detected before it is narrowed to
      // long.
      BigInteger calculatedTimeInTicks = days + hours + minutes + seconds + nanosecs;

      // The narrowing cast below would overflow without this check.
      if (calculatedTimeInTicks > long.MaxValue)
      {
        this.mErrorMessage = Resources.DTC_Error_TimeOutOfRange;
        return false;
      }

      resultTime = (long)calculatedTimeInTicks;

      return true;
    }

    /// <summary>
    /// Tries to match allowed inputs
    /// </summary>
    /// <param name="valueToConvert"></param>
    /// <param name="matches"></param>
    /// <returns></returns>
    protected bool TryToMatchInput(string valueToConvert, out Match matches)
    {
      RegexOptions options = RegexOptions.Compiled | RegexOptions.CultureInvariant;

      // Allowed values don't exceed float and double types but they are allowed
      // Regex for valid relative format with days, hours, minutes, seconds and nanoseconds
      string relativeTimeWithDays = @"^(?:(?:(?<days>\d+)d)?(?:\s*(?<hours>\d{1,2})h)?(?:\s*(?<minutes>\d{1,2})(?:min|m))?(?:\s*(?:(?<seconds>\d{1,2})(?:(?:[\.,])(?<nanos>\d+))?)s)?)$";

      // Regex for valid relative format with days, hours, minutes, seconds and nanoseconds separated by colon
      string relativeFullTime = @"^(?:(?<days>\d{1,2}):(?<hours>\d{1,2}):(?<minutes>\d{1,2}):(?<seconds>\d{1,2})(?:(:?[\.,])(?<nanos>\d+))?)$";

      // Regex for valid AbsoluteTime format
      string absoluteTime = @"^(?:(?<hours>\d{1,2}):(?<minutes>\d{1,2})(?::(?<seconds>\d{1,2})(?:(?:[\.,])(?<nanos>\d+))?)?(?:\s*(?<timeFormat>[aApP][mM]))?)$";

      // Regex for valid relative Seconds format
      string relativeSeconds = @"^(?:(?<seconds>\d+)(?:(?:[\.,])(?<nanos>\d*))?s?)$";

      // Patterns are tried in a fixed order and the first match wins, so a string accepted by an
      // earlier pattern is never read by a later one.
      matches = null;
      Regex toMatch = new Regex(relativeTimeWithDays, options);

      // This pattern also matches an empty string, which is why callers reject empty input first.
      if (toMatch.IsMatch(valueToConvert))
      {
        matches = toMatch.Match(valueToConvert);
        return matches != null;
      }

      toMatch = new Regex(relativeFullTime, options);
      if (toMatch.IsMatch(valueToConvert))
      {
        matches = toMatch.Match(valueToConvert);
        return matches != null;
      }

      toMatch = new Regex(absoluteTime, options);
      if (toMatch.IsMatch(valueToConvert))
      {
        matches = toMatch.Match(valueToConvert);
        return matches != null;
      }

      // The trailing 's' is optional here, so a bare number such as "90" is read as seconds.
      toMatch = new Regex(relativeSeconds, options);
      if (toMatch.IsMatch(valueToConvert))
      {
        matches = toMatch.Match(valueToConvert);
        return matches != null;
      }

      return false;
    }

    /// <summary>
    /// Carries an oversized lowest unit up into larger units, e.g. "90m" becomes 1 h 30 min, but
    /// only when no larger unit was typed with it.
    /// </summary>
    protected bool CheckAndRecalculateTime(ref BigInteger nanos, ref BigInteger days, ref BigInteger hours, ref BigInteger minutes, ref BigInteger seconds)
    {
      // Recalculate input values from the back. That is, overflowing nanosecond,
      // second, minute and hour values are converted into the higher units,
      // as long as no higher unit was given alongside them.
      // Check if nanos overflow
      if (nanos >= mFactorSecondsInNs)
      {
        // A nanosecond count of a second or more must stand alone; "1s 12345678" style
        // combinations are rejected.
        if (days > 0 || hours > 0 || minutes > 0 || seconds > 0)
        {
          // invalid time
          this.mErrorMessage = Resources.DTC_Error_InvalidNanos;
          return false;
        }

        days = nanos / mFactorDaysInNs;
        hours = (nanos / mFactorHoursInNs) % 24;
        minutes = (nanos / mFactorMinutesInNs) % 60;
        seconds = (nanos / mFactorSecondsInNs) % 60;
        nanos = nanos % mFactorSecondsInNs;
      }

      // Check if seconds overflow
      if (seconds >= 60)
      {
        // Valid times are '60s', '120s' etc.
        // Test for invalid times like '5m60s', '1h120s' etc.
        if (days > 0 || hours > 0 || minutes > 0)
        {
          this.mErrorMessage = Resources.DTC_Error_InvalidSeconds;
          return false;
        }

        // 86,400 s is a day and 3,600 s an hour; e.g. 3,700 s becomes 1 h 1 min 40 s.
        days = seconds / 86400;
        hours = (seconds / 3600) % 24;
        minutes = (seconds / 60) % 60;
        seconds = seconds % 60;
      }

      // Check if minutes overflow
      if (minutes >= 60)
      {
        // Valid times are '60m', '90m' etc.
        // Test for invalid times like '10h60m' or '1d60m'
        if (days > 0 || hours > 0)
        {
          this.mErrorMessage = Resources.DTC_Error_InvalidMinutes;
          return false;
        }

        // 1,440 minutes make a day.
        days = minutes / 1440;
        hours = (minutes / 60) % 24;
        minutes = minutes % 60;
      }

      // Check if hours overflow
      if (hours >= 24)
      {
        // Valid times are '24h' or '30h'
        // Test for invalid times like '1d24h'
        if (days > 0)
        {
          this.mErrorMessage = Resources.DTC_Error_InvalidHours;
          return false;
        }

        // e.g. 30 h becomes 1 day and 6 h.
        days = hours / 24;
        hours = hours % 24;
      }

      return true; // No errors
    }

    #endregion
  }
}
