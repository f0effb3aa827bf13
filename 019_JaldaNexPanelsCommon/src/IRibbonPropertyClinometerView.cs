/*
 * Exposes a settable ClinometerView value with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyClinometerView
    {
        ClinometerView ClinometerView { get; set; }
        string ClinometerViewHint { get; }
    }

}
