/*
 * Exposes a settable boolean DisplayValue flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyShowValueToolTip
    {
        bool DisplayValue { get; set; }
        string DisplayValueHint { get; }
    }

}
