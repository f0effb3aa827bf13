/*
 * Converts a simple trigger's limit values between text and numbers for editing. SetValueText
 * parses the text, as CAN identifiers for CAN frame signals or as trigger values otherwise.
 * SetValues then writes the limits that the trigger's current condition uses. FormatValueText goes
 * the other way, joining limits with ".." for ranges or "->" for value changes. GetValueText
 * formats each number by the signal's display mode. The condition must be set before values are
 * entered, since it decides which limits are written.
 */
using System;
using System.Globalization;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor
{
  class SimpleTriggerValueDefinitionPresenter
  {
    private IMonitoredSignal mConfObj;
    private SimpleTrigger mTrigger;

    internal SimpleTriggerValueDefinitionPresenter(SimpleTrigger st, IMonitoredSignal confObj)
    {
      mTrigger = st;
      mConfObj = confObj;
    }

    public override string ToString()
    {
      return FormatValueText();
    }

    /// <summary>
    /// Accepts one value or two; two are kept in the order entered. Any other count returns false and
    /// leaves the trigger unchanged.
    /// </summary>
    internal bool SetValueText(string inputText)
    {
      if (this.mConfObj is CanFrameBase)
      {
        // Identifiers are widened to double so they take the same path as other values.
        var idArray = Parser.ParseCANIds(inputText);
        var values = new System.Collections.Generic.List<double>();
        foreach (uint item in idArray)
        {
          values.Add((double)item);
        }

        if (values.Count == 1)
        {
          return SetValues(values[0], values[0]);
        }
        else if (values.Count == 2)
        {
          return SetValues(values[0], values[1]);
        }
      }
      else
      {
        // Physical and symbolic modes share one parse flag; raw decimal and raw hex leave it
        // false.
        bool physicalFormat = (this.mConfObj.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.ePhysical)
          || (this.mConfObj.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.eSymbolic);

        System.Collections.Generic.List<double> values = Parser.ParseTriggerValues(inputText, physicalFormat);

        if (values.Count == 1)
        {
          // A single value fills both arguments, so "7" under a range condition becomes 7..7.
          return SetValues(values[0], values[0]);
        }
        else if (values.Count == 2)
        {
          return SetValues(values[0], values[1]);
        }
      }
      return false;
    }

    /// <summary>
    /// Comparison conditions store only v1 as LowerLimit and leave UpperLimit untouched.
    /// AnyValueChanged stores nothing but still reports success. Only a condition outside the
    /// listed ones returns false.
    /// </summary>
    private bool SetValues(double v1, double v2)
    {
      bool done = false;
      switch (mTrigger.Condition)
      {
        case SimpleTriggerCondition.CondEquals:
        case SimpleTriggerCondition.CondNotEqual:
        case SimpleTriggerCondition.CondSmallerOrEqual:
        case SimpleTriggerCondition.CondGreaterOrEqual:
        case SimpleTriggerCondition.CondSmaller:
        case SimpleTriggerCondition.CondGreater:
          mTrigger.Value.LowerLimit = v1;
          done = true;
          break;
        case SimpleTriggerCondition.CondInRange:
        case SimpleTriggerCondition.CondOutOfRange:
          // Range limits are ordered here, since the caller passes them in the order entered.
          mTrigger.Value.LowerLimit = Math.Min(v1, v2);
          mTrigger.Value.UpperLimit = Math.Max(v1, v2);
          done = true;
          break;
        // Value changed is from-to, so the order is kept:
        // "5->2" is stored as 5 then 2.
        case SimpleTriggerCondition.CondValueChanged:
          mTrigger.Value.LowerLimit = v1;
          mTrigger.Value.UpperLimit = v2;
          done = true;
          break;
        case SimpleTriggerCondition.CondAnyValueChanged:
          done = true;
          break;
      }
      return done;
    }

    /// <summary>
    /// Mirrors SetValues: comparisons show only the lower limit, ranges "low..high", value changes
    /// "from-&gt;to", and AnyValueChanged or an unlisted condition shows nothing.
    /// </summary>
    internal string FormatValueText()
    {
      switch (mTrigger.Condition)
      {
        case SimpleTriggerCondition.CondEquals:
        case SimpleTriggerCondition.CondNotEqual:
        case SimpleTriggerCondition.CondSmallerOrEqual:
        case SimpleTriggerCondition.CondGreaterOrEqual:
        case SimpleTriggerCondition.CondSmaller:
        case SimpleTriggerCondition.CondGreater:
          return GetValueText(mTrigger.Value.LowerLimit);
        case SimpleTriggerCondition.CondInRange:
        case SimpleTriggerCondition.CondOutOfRange:
          return GetValueText(mTrigger.Value.LowerLimit) + ".." + GetValueText(mTrigger.Value.UpperLimit);
        case SimpleTriggerCondition.CondValueChanged:
          return GetValueText(mTrigger.Value.LowerLimit) + "->" + GetValueText(mTrigger.Value.UpperLimit);
        case SimpleTriggerCondition.CondAnyValueChanged:
          return string.Empty;
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// For CAN frame signals, the value is truncated to uint and shown as a decimal identifier only
    /// in raw-decimal mode, and as hex otherwise. Other numbers use the invariant culture, so the
    /// decimal separator is always a point.
    /// </summary>
    private string GetValueText(double val)
    {
      if (this.mConfObj is CanFrameBase)
      {
        var value = (uint)val;
        if (this.mConfObj.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.eRawDec)
        {
          return CANFrameDescriptionBase.GetDecIdentifier(value);
        }
        else
        {
          return CANFrameDescriptionBase.GetHexIdentifier(value);
        }
      }
      else
      {
        if ((this.mConfObj.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.ePhysical)
          || (this.mConfObj.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.eSymbolic))
        {
          // A value with non-blank symbolic text shows both, so 3 with text On gives "3 (On)".
          // Without text or an entry, only the number is shown.
          SymbolicValue symValue = this.mConfObj.ValueDescription.GetSymbolicValue(val);
          if (symValue != null)
          {
            if (string.IsNullOrWhiteSpace(symValue.Text))
            {
              return string.Format("{0}", val.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
            }
            else
            {
              return string.Format("{0} ({1})", val.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat), symValue.Text);
            }
          }
          else
          {
            return val.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
          }
        }
        else if (this.mConfObj.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.eRawDec)
        {
          return val.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
        }
        else // Raw hex
        {
          Int64 hexVal = 0;
          try
          {
            // Convert.ToInt64 rounds to the nearest integer, halves to even: 255.0 gives "0xFF",
            // 2.5 gives "0x2", and -1 gives its 64-bit two's complement "0xFFFFFFFFFFFFFFFF".
            hexVal = Convert.ToInt64(val);
            return "0x" + Convert.ToString(hexVal, 16).ToUpperInvariant();
          }
          catch (System.OverflowException)
          {
            // Reached for NaN or values beyond the Int64 range; hexVal was never assigned, so "0"
            // is returned.
            return hexVal.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
          }
        }
      }
    }
  }
}
