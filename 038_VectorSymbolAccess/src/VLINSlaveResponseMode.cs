namespace Vector.SymbolAccess
{
    /// <summary>
    /// Which LIN slave responses a filter lets pass.
    /// </summary>
    public enum VLINSlaveResponseMode
    {
        kNotSet,
        kComplete,
    }
}
