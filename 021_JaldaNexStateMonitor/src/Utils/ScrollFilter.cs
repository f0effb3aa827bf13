/*
 * Two timing helpers. ScrollFilter smooths scroll times by averaging each new value with its
 * stored history. IntervalGuard reports whether a minimum number of milliseconds has passed since
 * the last accepted call, and it tracks the intervals it measures.
 */
namespace JaldaNex.StateMonitor.Utils
{
  internal class ScrollFilter
  {
    long[] scrollTimeHistory;

    public ScrollFilter(int length)
    {
      scrollTimeHistory = new long[length];
    }

    /// <summary>
    /// Shifts the history left by one, sums its first Length-1 entries, adds the new time and
    /// divides by Length; the smoothed result, not the raw time, is stored last. With length 3
    /// starting from zeros, 30 gives 10, and a second 30 gives (10+30)/3 = 13 by integer division.
    /// Length 1 returns the input, and length 0 throws DivideByZeroException.
    /// </summary>
    public long GetFilteredTime(long newScrollTime)
    {
      long val = 0;

      for (int i = 0; i < scrollTimeHistory.Length - 1; i++)
      {
        scrollTimeHistory[i] = scrollTimeHistory[i + 1];
        val += scrollTimeHistory[i];
      }
      val = (val + newScrollTime) / scrollTimeHistory.Length;
      scrollTimeHistory[scrollTimeHistory.Length - 1] = val;

      return val;
    }

    public void Reset()
    {
      for (int i = 0; i < scrollTimeHistory.Length; i++)
      {
        scrollTimeHistory[i] = 0;
      }
    }
  }

  internal class IntervalGuard
  {
    private readonly long minDiffMs;
    private long lastTimeMs;

    private long lastMeasuredInterval;
    private double avgInterval;
    private long intervalCnt;

    public IntervalGuard(long minDiffMs)
    {
      this.minDiffMs = minDiffMs;
    }

    /// <summary>
    /// Check if the time interval has passed.
    /// </summary>
    /// <returns>Returns true if the minDiffMs time has passed. Otherwise false.</returns>
    public bool CheckTimeInterval()
    {
      // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. A zero lastTimeMs
      // means no call has been accepted yet.
      long currentTimeMs = System.DateTime.Now.Ticks / 10000;
      if (lastTimeMs == 0)
      {
        lastTimeMs = currentTimeMs;
        return true;
      }

      // Measured from the last accepted call, so repeated rejected calls see a growing interval
      // until it reaches minDiffMs.
      lastMeasuredInterval = currentTimeMs - lastTimeMs;

      intervalCnt++;
      if (intervalCnt > 1)
      {
        // Running mean over every measured interval, accepted or not. For example, intervals 10
        // then 20 give 10 + (20 - 10) / 2 = 15.
        avgInterval = avgInterval + (lastMeasuredInterval - avgInterval) / intervalCnt;
      }
      else
      {
        avgInterval = lastMeasuredInterval;
      }

      if (lastMeasuredInterval >= minDiffMs)
      {
        lastTimeMs = currentTimeMs;
        return true;
      }

      return false;
    }

    public long GetLastMeasuredIntervalMs()
    {
      return lastMeasuredInterval;
    }
    public double GetAverageInterval()
    {
      return avgInterval;
    }
  }
}
