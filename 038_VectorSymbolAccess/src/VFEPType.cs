namespace Vector.SymbolAccess
{
    /// <summary>
    /// The kind of a functional end point.
    /// </summary>
    public enum VFEPType
    {
        None,
        Signal,
        PDU,
        Function,
        Field,
        Service,
    }
}
