namespace Vector.SymbolAccess
{
    /// <summary>
    /// The kind of a communication object.
    /// </summary>
    public enum VCOType
    {
        None,
        Signal,
        PDU,
        Function,
        Field,
        Service,
    }
}
