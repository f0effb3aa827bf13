namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity data types a filter lets pass.
    /// </summary>
    [System.Flags]
    public enum VVEDataTypes
    {
        None = 0,
        Void = 0x1,
        Integer = 0x2,
        Float = 0x4,
        String = 0x8,
        Struct = 0x10,
        Union = 0x20,
        Array = 0x40,
        Class = 0x80,
        PDU = 0x100,
        Function = 0x200,
    }
}
