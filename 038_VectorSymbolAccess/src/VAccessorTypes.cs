namespace Vector.SymbolAccess
{
    /// <summary>
    /// Field accessors a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VAccessorTypes
    {
        None = 0,
        Get = 0x1,
        Set = 0x2,
    }
}
