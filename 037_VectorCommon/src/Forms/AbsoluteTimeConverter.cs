namespace Vector.Common.Forms
{
  using System;

  /// <summary>
  /// Represents a converter for absolute times in the form of date and time. It allows some flexibility when entering
  /// the date and time, but not all possibilities.
  /// </summary>
  internal class AbsoluteTimeConverter : TimeConverter
  {
    #region Public constructor

    /// <summary>
    /// Constructor for absolute time converter
    /// </summary>
    public AbsoluteTimeConverter()
    {
    }

    #endregion


    #region Public methods

    /// <summary>
    /// Converts the user given time string in DateAndFullTime-, DateAndSeconds-, FullTime- or Seconds-representation
    /// to a simulation time respecting the given year, month and day values the time string is matched against.
    /// </summary>
    /// <param name="simTime">Long value representing the entered time</param>
    /// <param name="timeString">String value representing the entered time</param>
    /// <param name="errorMessage">Reference for error messages.</param>
    /// <param name="year">The year the given string is validated against</param>
    /// <param name="month">The month the given string is validated against</param>
    /// <param name="day">The day of month the given string is validated against</param>
    /// <returns></returns>
    public override bool ParseTimeString(ref long simTime, ref string timeString, ref string errorMessage, int year = 1, int month = 1, int day = 1)
    {
      // Cleared so that a message left over from an earlier call is never reported for this one.
      this.mErrorMessage = null;
      
      // An empty or null string counts as success and leaves simTime untouched.
      if (!string.IsNullOrEmpty(timeString))
      {
        if (this.ParseTimeValue(timeString, ref simTime))
        {
          // The parsed time is an offset into the given day; an invalid year, month or day makes
          // the DateTime constructor throw.
          simTime = simTime + (new DateTime(year, month, day)).Ticks;
        }
        else
        {
          errorMessage = this.mErrorMessage;
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Shows only the time of day and ignores timeIsInTicks; FFF drops trailing zeros, so 1.5 s
    /// prints as 00:00:01.5.
    /// </summary>
    public override string ConvertTimeToString(long simTime, bool timeIsInTicks)
    {
      DateTime time = new DateTime(simTime);
      return time.ToString(@"HH:mm:ss.FFF");
    }

    #endregion
  }
}
