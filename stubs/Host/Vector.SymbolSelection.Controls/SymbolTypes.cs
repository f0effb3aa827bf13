// Stand-in for the symbol kinds of the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls).
namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// The kinds of symbols the dialog offers.
    /// </summary>
    public enum SymbolTypes
    {
        All = 0,
        Messages = 1,
    
        Signal = 2,
        Env = 4,
        SysVar = 8,
        Export2Signal = 16,
}
}
