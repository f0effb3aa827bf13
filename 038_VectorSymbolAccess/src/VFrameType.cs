namespace Vector.SymbolAccess
{
    /// <summary>
    /// The kind of a frame.
    /// </summary>
    public enum VFrameType
    {
        kNotSet,
    }
}
