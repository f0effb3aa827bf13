namespace ZenraRo.VTSystem.ManualGUI.Sources
{
  /// <summary>
  /// Helper functions for bit handling
  /// </summary>
  internal static class Utils
  {
    /// <summary>
    /// Returns whether the bit at the given index is set.
    /// </summary>
    public static bool GetBitFromInt(int value, int bitIndex)
    {
      // bitIndex 3 on value 10 (binary 1010) shifts to 1 and returns true; indices outside 0 to 31
      // are masked by the shift operator.
      return ((value >> bitIndex) & 1) == 1;
    }

    /// <summary>
    /// Sets or clears the bit at the given index.
    /// </summary>
    public static void SetBitInInt(ref int value, int bitIndex, bool bitValue)
    {
      // value is passed by ref, so the caller's variable is changed in place.
      if (bitValue)
      {
        value = value | (1 << bitIndex);
        return;
      }
      // Clears only the chosen bit: value 10, bitIndex 1 gives 8.
      value = value & ~(1 << bitIndex);
    }
  }
}
