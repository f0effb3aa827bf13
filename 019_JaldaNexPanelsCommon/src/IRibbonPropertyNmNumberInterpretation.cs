/*
 * Exposes a settable NumberInterpretation display value with a read-only hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyNmNumberInterpretation
    {
        NumberInterpretation NumberDisplay { get; set; }
        string NumberDisplayHint { get; }
    }
}
