/*
 * Wraps each ComponentConfiguration.AxisPosition value in an object whose ToString gives a
 * localized label, so a list control can show text while the chosen item still carries the enum
 * value. GetValues builds one wrapper per enum value, and Equals matches wrappers that hold the
 * same value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
  class AxisPositionPresenter
  {
    // properties ================================
    private ComponentConfiguration.AxisPosition mPos;
    public ComponentConfiguration.AxisPosition Position
    {
      get { return mPos; }
    }

    internal AxisPositionPresenter(ComponentConfiguration.AxisPosition pos)
    {
      mPos = pos;
    }

    // static methods

    internal static AxisPositionPresenter[] GetValues()
    {
      List<AxisPositionPresenter> result =
          new List<AxisPositionPresenter>();

      // Values come in the order Enum.GetValues returns them, which is sorted by numeric value, so
      // the list order follows the enum's numbers.
      foreach (int val in Enum.GetValues(typeof(ComponentConfiguration.AxisPosition)))
      {
        result.Add(new AxisPositionPresenter((ComponentConfiguration.AxisPosition)val));
      }

      return result.ToArray();
    }

    public override string ToString()
    {
      switch (mPos)
      {
        case ComponentConfiguration.AxisPosition.Top:
          return Strings.STR_XAXIS_TOP;
        case ComponentConfiguration.AxisPosition.Bottom:
          return Strings.STR_XAXIS_BOTTOM;        
        // Any value other than Top and Bottom displays its plain enum name.
        default:
          return mPos.ToString();
      }
    }
    public override bool Equals(object obj)
    {
      if (obj == null || this.GetType() != obj.GetType())
      {
        return false;
      }

      AxisPositionPresenter comparer = (AxisPositionPresenter)obj;
      return this.mPos == comparer.Position;
    }
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }  
}
