namespace Vector.Common.Forms
{
  using System.Numerics;

  /// <summary>
  /// Represents a converter for relative times in the FullTime form. It allows some flexibility when entering the time,
  /// but not all possibilities.
  /// </summary>
  internal class RelativeFullTimeConverter : TimeConverter
  {
    #region Public constructor

    /// <summary>
    /// Constructor for relative full time converter
    /// </summary>
    public RelativeFullTimeConverter()
    {
    }

    #endregion


    #region Public methods

    /// <summary>
    /// Splits ticks into days and the rest, e.g. 90,061.5 s prints as "1d 01h 01min 01.5s";
    /// BigInteger keeps the divisions exact.
    /// </summary>
    public override string ConvertTimeToString(long simTime, bool timeIsInTicks)
    {
      BigInteger bigInteger = new BigInteger(simTime);

      BigInteger d = bigInteger / mFactorDaysInNs;

      BigInteger h = bigInteger / mFactorHoursInNs % 24;

      BigInteger min = bigInteger / mFactorMinutesInNs % 60;

      BigInteger s = bigInteger / mFactorSecondsInNs % 60;

      BigInteger remainder = bigInteger % mFactorSecondsInNs;

      // Whole seconds plus the sub-second remainder, so the {3} format can show up to three
      // decimals.
      decimal nanos = (decimal)s + ((decimal)remainder / mFactorSecondsInNs);

      return string.Format("{0}d {1:00}h {2:00}min {3:00.###}s", d, h, min, nanos);
    }

    #endregion
  }
}
