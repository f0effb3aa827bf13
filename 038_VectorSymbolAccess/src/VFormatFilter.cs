namespace Vector.SymbolAccess
{
    /// <summary>
    /// Formats a filter lets pass.
    /// </summary>
    public enum VFormatFilter
    {
        kNone,
    }
}
