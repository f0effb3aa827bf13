namespace Vector.SymbolAccess
{
    /// <summary>
    /// Protocols a filter lets pass.
    /// </summary>
    public enum VProtocolFilter
    {
        kNone,
    }
}
