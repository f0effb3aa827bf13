/*
 * Exposes a settable description string with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDescription
    {
        string Description { get; set; }
        string DescriptionHint { get; }
    }

}
