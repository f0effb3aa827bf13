namespace Vector.SymbolAccess
{
    /// <summary>
    /// Which part of a service field is asked for.
    /// </summary>
    public enum VServiceFieldType
    {
        kNotSet,
    }
}
