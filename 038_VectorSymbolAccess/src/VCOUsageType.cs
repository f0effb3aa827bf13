namespace Vector.SymbolAccess
{
    /// <summary>
    /// How a communication object is used.
    /// </summary>
    public enum VCOUsageType
    {
        None,
    }
}
