/*
 * Wraps each delay from ComponentConfiguration.AvailableSimpleTriggerPostDelayIntervalls, in that
 * collection's order, in an object that displays as milliseconds and exposes the number through
 * Interval. Equals matches wrappers that hold the same number, so the current setting can be found
 * among the list items.
 */
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitor.Component;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
  /// <summary>
  /// Used for the time interval combobox in trigger config dialog
  /// </summary>
  class TimeIntervalPresenter
  {
    // properties ================================
    private int mInterval;
    public int Interval {
      get { return mInterval; }
    }

    internal TimeIntervalPresenter(int interval)
    {      
      mInterval = interval;
    }

    // static methods

    internal static TimeIntervalPresenter[] GetValues()
    {
      List<TimeIntervalPresenter> result =
          new List<TimeIntervalPresenter>();      

      foreach (int interval in ComponentConfiguration.AvailableSimpleTriggerPostDelayIntervalls)
      {
        result.Add(new TimeIntervalPresenter(interval));  
      }      
      
      return result.ToArray();
    }

    public override string ToString()
    {
      // An interval of 500 displays as "500 ms"; the number is not converted to other units.
      return mInterval.ToString() + " ms";
    }
    public override bool Equals(object obj)
    {
      // Only the exact same type can be equal, so null or any other type gives false.
      if (obj == null || this.GetType() != obj.GetType())
      {
        return false;
      }

      TimeIntervalPresenter comparer = (TimeIntervalPresenter)obj;
      return this.mInterval == comparer.Interval;
    }
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
