namespace Vector.SymbolAccess
{
    /// <summary>
    /// Frame formats a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VFrameFormats
    {
        None = 0,
        kStandard = 0x1,
        kExtended = 0x2,
        kJ1939PG = 0x4,
    }
}
