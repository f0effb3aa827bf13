namespace Vector.SymbolAccess
{
    /// <summary>
    /// The system variable data type a filter lets pass (kAll: any).
    /// </summary>
    public enum VSysVarDataType
    {
        kAll,
        eSV_NONE,
    }
}
