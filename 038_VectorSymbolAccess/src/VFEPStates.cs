namespace Vector.SymbolAccess
{
    /// <summary>
    /// End point states a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VFEPStates
    {
        None = 0,
        Real = 0x1,
        Simulated = 0x2,
        VTT = 0x4,
    }
}
