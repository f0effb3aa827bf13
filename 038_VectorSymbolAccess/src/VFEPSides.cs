namespace Vector.SymbolAccess
{
    /// <summary>
    /// End point sides a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VFEPSides
    {
        None = 0,
        Source = 0x1,
        Target = 0x2,
    }
}
