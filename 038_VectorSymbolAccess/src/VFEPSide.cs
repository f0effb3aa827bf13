namespace Vector.SymbolAccess
{
    /// <summary>
    /// The side of a functional end point.
    /// </summary>
    public enum VFEPSide
    {
        None,
        Source,
        Target,
        Sink,
    }
}
