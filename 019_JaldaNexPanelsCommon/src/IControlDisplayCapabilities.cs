namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A control that shows its value in a chosen form (physical, raw; decimal, hexadecimal or binary);
    /// the tooltip names the form shown.
    /// </summary>
    public interface IControlDisplayCapabilities
    {
        SymbolValueTypes ActiveTypeDisplay { get; }

        bool SupportsHexadecimalDisplay { get; }

        bool IsHexadecimalDisplayActive { get; }

        bool SupportsBinaryDisplay { get; }

        bool IsBinaryDisplayActive { get; }
    }
}
