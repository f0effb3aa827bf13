/*
 * Shows one selectable value of a monitored signal in a list, formatted by the signal's display
 * mode. CAN frames appear as decimal or hex identifiers, physical and symbolic values as the
 * number plus any symbolic text, and raw values in decimal or 0x hex. SelectedValue gives the
 * caller the unformatted number.
 */
using System;
using System.Globalization;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor
{
  class SymbolicValueSelectionPresenter
  {
    private SymbolicValue mValue;
    private double mSelValue;
    private IMonitoredSignal mConfObject;

    public double SelectedValue { get { return mSelValue; } }

    internal SymbolicValueSelectionPresenter(SymbolicValue sym, double selectedValue, IMonitoredSignal confObj)
    {
      mValue = sym;
      mSelValue = selectedValue;
      mConfObject = confObj;
    }

    public override string ToString()
    {
      // The value is truncated to uint; any mode other than raw decimal shows hex.
      if (this.mConfObject is CanFrameBase)
      {
        var value = (uint)mSelValue;
        if (this.mConfObject.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.eRawDec)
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
        if ((this.mConfObject.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.ePhysical)
          || (this.mConfObject.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.eSymbolic))
        {
          // The text comes from the signal's value description for the selected number, so 3 with
          // text On shows "3 (On)".
          SymbolicValue val = this.mConfObject.ValueDescription.GetSymbolicValue(mSelValue);
          if (val != null)
          {
            if (string.IsNullOrWhiteSpace(val.Text))
            {
              return string.Format("{0}", mSelValue.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
            }
            else
            {
              return string.Format("{0} ({1})", mSelValue.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat), val.Text);
            }
          }
          else
          {
            return mSelValue.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
          }
        }
        else if (this.mConfObject.DisplayMode.Mode == ValueDisplayModePresenter.DisplayMode.eRawDec)
        {
          return mSelValue.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
        }
        else // Raw hex
        {
          Int64 hexVal = 0;
          try
          {
            // Rounds to the nearest integer, halves to even. NaN or values outside Int64 reach the
            // catch, which returns "0" because hexVal was not assigned.
            hexVal = Convert.ToInt64(mSelValue);
            return "0x" + Convert.ToString(hexVal, 16).ToUpperInvariant();
          }
          catch (System.OverflowException)
          {
            return hexVal.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
          }
        }
      }
    }
  }
}
