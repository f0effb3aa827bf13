namespace Vector.SymbolAccess
{
    /// <summary>
    /// The access an environment variable filter asks for.
    /// </summary>
    public enum VEnvVarAccessType
    {
        kNotSet,
    }
}
