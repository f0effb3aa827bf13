namespace Vector.SymbolAccess
{
    /// <summary>
    /// Parameter directions a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VParameterDirections
    {
        None = 0,
        In = 0x1,
        Out = 0x2,
        InOut = 0x4,
    }
}
