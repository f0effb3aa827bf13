namespace Vector.SymbolAccess
{
    /// <summary>
    /// How a frame is part of a frame array.
    /// </summary>
    public enum VFrameArrayType
    {
        kNotSet,
    }
}
