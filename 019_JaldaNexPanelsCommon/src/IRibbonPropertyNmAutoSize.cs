/*
 * Exposes a settable fill-panel flag, a read-only enabled flag and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyNmAutoSize
    {
        bool FillPanel { get; set; }
        bool FillPanelEnabled { get; }
        string FillPanelHint { get; }
    }

}
