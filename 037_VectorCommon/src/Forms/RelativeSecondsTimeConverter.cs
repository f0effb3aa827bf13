namespace Vector.Common.Forms
{
  /// <summary>
  /// Represents a converter for relative times in the 'Seconds' (greater than 60 seconds) form. It allows some 
  /// flexibility when entering the time, but not all possibilities.
  /// </summary>
  internal class RelativeSecondsTimeConverter : TimeConverter
  {
    #region Public constructor

    /// <summary>
    /// Constructor for relative seconds time converter
    /// </summary>
    public RelativeSecondsTimeConverter()
    {
    }

    #endregion


    #region Public methods

    /// <summary>
    /// Total seconds are not wrapped at 60, e.g. 1,234,567,890 ticks prints as "123.457s" because
    /// the format rounds to three decimals.
    /// </summary>
    public override string ConvertTimeToString(long simTime, bool timeIsInTicks)
    {
      long seconds = simTime / mFactorSecondsInNs;
      long nanos = simTime % mFactorSecondsInNs;
      decimal secondsWithToken = seconds + ((decimal)nanos / mFactorSecondsInNs);

      return string.Format("{0:0.###}s", secondsWithToken);
    }

    #endregion
  }
}
