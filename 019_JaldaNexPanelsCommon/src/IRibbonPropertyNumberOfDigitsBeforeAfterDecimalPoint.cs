/*
 * Declares settable integer digit counts before and after the decimal point, each with its own
 * read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyNumberOfDigitsBeforeAfterDecimalPoint
    {
        int NumberDigitsBefore { get; set; }
        string NumberDigitsBeforeHint { get; }
        int NumberDigitsAfter { get; set; }
        string NumberDigitsAfterHint { get; }
    }
}
