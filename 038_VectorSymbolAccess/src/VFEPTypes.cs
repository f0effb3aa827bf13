namespace Vector.SymbolAccess
{
    /// <summary>
    /// End point kinds a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VFEPTypes
    {
        None = 0,
        Signal = 0x1,
        PDU = 0x2,
        Function = 0x4,
        Field = 0x8,
        Service = 0x10,
    }
}
