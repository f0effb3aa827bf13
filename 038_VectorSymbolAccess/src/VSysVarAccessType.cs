namespace Vector.SymbolAccess
{
    /// <summary>
    /// The access a system variable filter asks for.
    /// </summary>
    public enum VSysVarAccessType
    {
        kNotSet,
        eSYS_VAR_READ,
        eSYS_VAR_WRITE,
    }
}
