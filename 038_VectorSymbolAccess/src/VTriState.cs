namespace Vector.SymbolAccess
{
    /// <summary>
    /// A filter condition that can be left open.
    /// </summary>
    public enum VTriState
    {
        None,
        Yes,
        No,
    }
}
