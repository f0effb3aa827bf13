// Stand-in for the item kinds of the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls).
namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// The kind of a picked symbol.
    /// </summary>
    public enum SymbolItemType
    {
        SymbolItemType_Unknown = 0,
        SymbolItemType_Message = 1,
    }
}
