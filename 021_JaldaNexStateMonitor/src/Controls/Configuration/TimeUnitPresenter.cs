/*
 * Wraps each ComponentConfiguration.TimeUnit value in an object whose ToString gives a localized
 * unit label, so a list can show text while the chosen item still carries the enum value.
 * GetValues produces one wrapper per enum value, in the numeric order that Enum.GetValues returns.
 * Equals treats two wrappers of the same unit as equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
  class TimeUnitPresenter
  {
    // properties ================================
    private ComponentConfiguration.TimeUnit mUnit;
    public ComponentConfiguration.TimeUnit Unit
    {
      get { return mUnit; }
    }

    internal TimeUnitPresenter(ComponentConfiguration.TimeUnit unit)
    {
      mUnit = unit;
    }

    // static methods

    internal static TimeUnitPresenter[] GetValues()
    {
      List<TimeUnitPresenter> result =
          new List<TimeUnitPresenter>();

      // The int loop variable is cast back to TimeUnit, which needs the enum's underlying values
      // to fit in an int.
      foreach (int val in Enum.GetValues(typeof(ComponentConfiguration.TimeUnit)))
      {
        result.Add(new TimeUnitPresenter((ComponentConfiguration.TimeUnit)val));
      }

      return result.ToArray();
    }

    public override string ToString()
    {
      switch (mUnit)
      {
        case ComponentConfiguration.TimeUnit.Microseconds:
          return Strings.STR_XAXISUNIT_MICROSECS;
        case ComponentConfiguration.TimeUnit.Milliseconds:
          return Strings.STR_XAXISUNIT_MILLISECS;
        case ComponentConfiguration.TimeUnit.Seconds:
          return Strings.STR_XAXISUNIT_SECS;
        case ComponentConfiguration.TimeUnit.Minutes:
          return Strings.STR_XAXISUNIT_MINS;
        // Units other than the four listed display their enum name.
        default:
          return mUnit.ToString();
      }
    }
    
    public override bool Equals(object obj)
    {
      // Only the exact same type can be equal, so null or any other type is unequal.
      if (obj == null || this.GetType() != obj.GetType())
      {
        return false;
      }

      TimeUnitPresenter comparer = (TimeUnitPresenter)obj;
      return this.mUnit == comparer.Unit;
    }
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
