namespace Vector.SymbolAccess
{
    /// <summary>
    /// The data type of a value entity.
    /// </summary>
    public enum VVEDataType
    {
        None,
        Void,
        Integer,
        Float,
        String,
        Struct,
        Union,
        Array,
        Class,
        PDU,
        Function,
    }
}
