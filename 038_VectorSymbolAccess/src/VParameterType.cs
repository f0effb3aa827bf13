namespace Vector.SymbolAccess
{
    /// <summary>
    /// The kind of a parameter server parameter.
    /// </summary>
    public enum VParameterType
    {
        kNotSet,
    }
}
