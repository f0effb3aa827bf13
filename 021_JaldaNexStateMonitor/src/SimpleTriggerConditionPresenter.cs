/*
 * Wraps a SimpleTriggerCondition for a selection list. ToString gives the comparison operator, or
 * localized text for the range and change conditions. GetValues yields one presenter per enum
 * member, in the order Enum.GetValues returns.
 */
using System;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Trigger;


namespace JaldaNex.StateMonitor
{
  class SimpleTriggerConditionPresenter
  {
    private SimpleTriggerCondition mCondition;

    public SimpleTriggerCondition Condition
    {
      get { return mCondition; }
      // Changing the condition changes what ToString shows.
      set { mCondition = value; }
    }

    internal SimpleTriggerConditionPresenter(SimpleTriggerCondition cond)
    {
      mCondition = cond;
    }

    public override string ToString()
    {
      switch (mCondition)
      {
        case SimpleTriggerCondition.CondEquals: return "==";
        case SimpleTriggerCondition.CondNotEqual: return "!=";
        case SimpleTriggerCondition.CondSmallerOrEqual: return "<=";
        case SimpleTriggerCondition.CondGreaterOrEqual: return ">=";
        case SimpleTriggerCondition.CondSmaller: return "<";
        case SimpleTriggerCondition.CondGreater: return ">";
        case SimpleTriggerCondition.CondInRange: return Strings.STR_ST_CONDITION_INRANGE;
        case SimpleTriggerCondition.CondOutOfRange: return Strings.STR_ST_CONDITION_OUTRANGE;
        case SimpleTriggerCondition.CondValueChanged: return Strings.STR_ST_CONDITION_VALUECHANGED;
        case SimpleTriggerCondition.CondAnyValueChanged: return Strings.STR_ST_CONDITION_ANYVALUECHANGED;
        // An enum value not listed here shows as an empty string.
        default: return string.Empty;
      }
    }

    internal static SimpleTriggerConditionPresenter[] GetValues()
    {
      // Both the array size and the loop come from Enum.GetValues, so every slot is filled.
      var listCond = new SimpleTriggerConditionPresenter[Enum.GetValues(typeof(SimpleTriggerCondition)).Length];
      int index = 0;
      foreach (SimpleTriggerCondition cond in Enum.GetValues(typeof(SimpleTriggerCondition)))
      {
        listCond[index++] = new SimpleTriggerConditionPresenter(cond);
      }
      return listCond;
    }
  }
}
