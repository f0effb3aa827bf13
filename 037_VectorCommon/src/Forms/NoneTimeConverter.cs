/*
 * Time converter that accepts any input without parsing it and renders every time as an empty
 * string.
 */
namespace Vector.Common.Forms
{
  internal class NoneTimeConverter : TimeConverter
  {
    public override bool ParseTimeString(ref long simTime, ref string timeString, ref string errorMessage, int year = 1, int month = 1, int day = 1)
    {
      // Leaves simTime and errorMessage unchanged, so callers keep whatever values they passed in.
      return true;
    }

    public override string ConvertTimeToString(long simTime, bool timeIsInTicks)
    {
      return string.Empty;
    }
  }
}
