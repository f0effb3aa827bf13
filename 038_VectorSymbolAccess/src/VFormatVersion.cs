namespace Vector.SymbolAccess
{
    /// <summary>
    /// The format version of a network's database.
    /// </summary>
    public enum VFormatVersion
    {
        kNotSet,
    }
}
