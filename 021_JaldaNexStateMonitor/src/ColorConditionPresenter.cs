/*
 * Wraps a ColorCondition so a list control can show it. ToString turns the condition's type into
 * an operator symbol or the localized in-range text. GetValues builds one presenter for each item
 * that ColorCondition.GetValues returns, in that order.
 */
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor
{
  class ColorConditionPresenter
  {
    private ColorCondition mCondition;

    public ColorCondition Condition
    {
      get { return mCondition; }
    }

    internal ColorConditionPresenter(ColorCondition cond)
    {
      mCondition = cond;
    }

    public override string ToString()
    {
      // A condition type not listed here shows as an empty string.
      switch (mCondition.Condition)
      {
        case ColorCondition.ConditionType.CondEquals: return "==";
        case ColorCondition.ConditionType.CondSmallerOrEqual: return "<=";
        case ColorCondition.ConditionType.CondGreaterOrEqual: return ">=";
        case ColorCondition.ConditionType.CondSmaller: return "<";
        case ColorCondition.ConditionType.CondGreater: return ">";
        case ColorCondition.ConditionType.CondInRange: return Strings.STR_ST_CONDITION_INRANGE;
        default: return string.Empty;
      }
    }

    internal static ColorConditionPresenter[] GetValues()
    {
      // ColorCondition.GetValues is called once for the array size and once for the loop, so both
      // calls must yield the same number of items.
      var listCond = new ColorConditionPresenter[ColorCondition.GetValues().Length];
      int index = 0;
      foreach (ColorCondition cond in ColorCondition.GetValues())
      {
        listCond[index++] = new ColorConditionPresenter(cond);
      }
      return listCond;
    }
  }
}
