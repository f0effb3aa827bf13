/*
 * Declares a ConfigureReferencedPanels action method with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyReferencedPanels
    {
        void ConfigureReferencedPanels();
        string ConfigureReferencedPanelsHint { get; }
    }

}
