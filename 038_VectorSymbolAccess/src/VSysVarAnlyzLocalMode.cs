namespace Vector.SymbolAccess
{
    /// <summary>
    /// The analysis-local mode a system variable filter lets pass.
    /// </summary>
    public enum VSysVarAnlyzLocalMode
    {
        kAll,
        eSTATIC_W,
    }
}
