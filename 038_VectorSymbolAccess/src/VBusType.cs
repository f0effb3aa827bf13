namespace Vector.SymbolAccess
{
    /// <summary>
    /// The bus a symbol belongs to (values as in BusType).
    /// </summary>
    public enum VBusType
    {
        kNotSet,
        kCAN,
        kLIN,
        kFlexRay = 4,
        kMOST = 8,
        kEthernet = 64,
        kWlan = 128,
        kAFDX = 256,
        kA429 = 512,
    }
}
