namespace Vector.SymbolAccess
{
    /// <summary>
    /// The state of a functional end point.
    /// </summary>
    public enum VFEPState
    {
        None,
        Real,
        Simulated,
        VTT,
    }
}
