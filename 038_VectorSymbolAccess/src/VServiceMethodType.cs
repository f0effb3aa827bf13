namespace Vector.SymbolAccess
{
    /// <summary>
    /// The kind of a service method.
    /// </summary>
    public enum VServiceMethodType
    {
        kNotSet,
    }
}
