namespace Vector.SymbolAccess
{
    /// <summary>
    /// Binding kinds a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VBindingTypes
    {
        None = 0,
        Abstract = 0x1,
        CANFD = 0x2,
        External = 0x4,
        PDUMapping = 0x8,
        SOMEIP = 0x10,
        VTT = 0x20,
    }
}
