/*
 * Bit flags, so one value can combine raw, physical and implementation representations, with None
 * selecting none.
 */
namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value representations.
    /// </summary>
    [System.Flags]
    public enum VValueDataTypes
    {
        None = 0,
        Raw = 0x1,
        Phys = 0x2,
        Impl = 0x4,
    }
}
