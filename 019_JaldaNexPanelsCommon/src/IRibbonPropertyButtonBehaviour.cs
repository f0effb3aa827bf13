/*
 * Exposes a settable flag, IsButtonRibbon, whose hint is read through IsButtonHint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyButtonBehaviour
    {
        bool IsButtonRibbon { get; set; }
        string IsButtonHint { get; }
    }

}
