namespace Vector.SymbolAccess
{
    /// <summary>
    /// The kind of data source that changed.
    /// </summary>
    public enum VDataSourceType
    {
        None,
    }
}
