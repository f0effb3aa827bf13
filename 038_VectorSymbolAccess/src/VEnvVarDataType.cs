namespace Vector.SymbolAccess
{
    /// <summary>
    /// The data type a filter lets pass (kAll: any).
    /// </summary>
    public enum VEnvVarDataType
    {
        kAll,
    }
}
