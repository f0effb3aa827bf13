/*
 * Exposes a settable decimal-digit flag, a read-only enabled flag and a hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyClinometerShowDecimalDigit
    {
        bool ShowDecimalDigit { get; set; }
        bool ShowDecimalDigitEnabled { get; }
        string ShowDecimalDigitHint { get; }
    }

}
