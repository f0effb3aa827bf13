/*
 * Exposes a settable min/max display flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDisplayMinMax
    {
        bool DisplayMinMax { get; set; }
        string DisplayMinMaxHint { get; }
    }

}
