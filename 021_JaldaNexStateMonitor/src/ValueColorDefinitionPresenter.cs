/*
 * Shows a value for color definition lists as an invariant-culture number, followed by its
 * symbolic text in parentheses when that text is given and not blank; 1 with Off gives "1 (Off)".
 */
using System.Globalization;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor
{
  class ValueColorDefinitionPresenter
  {
    private SymbolicValue mValue;
    private double mSelValue;

    public double SelectedValue { get { return mSelValue; } }

    internal ValueColorDefinitionPresenter(SymbolicValue sym, double selectedValue)
    {
      mValue = sym;
      mSelValue = selectedValue;
    }

    public override string ToString()
    {
      // A null symbolic value shows just the number.
      if (mValue != null)
      {
        if (string.IsNullOrWhiteSpace(mValue.Text))
        {
          return string.Format("{0}", mSelValue.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
        }
        else
        {
          return string.Format("{0} ({1})", mSelValue.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat), mValue.Text);
        }
      }
      else
      {
        return mSelValue.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
      }
    }
  }
}
