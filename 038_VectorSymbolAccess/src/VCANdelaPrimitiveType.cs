namespace Vector.SymbolAccess
{
    /// <summary>
    /// The kind of a diagnostic primitive.
    /// </summary>
    public enum VCANdelaPrimitiveType
    {
        kNotSet,
        kRequest,
        kPositiveResponse,
        kNegativeResponse,
    }
}
