// Stand-in for the apply notification of the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls).
namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// Called when the user applies the dialog's selection.
    /// </summary>
    public delegate void DialogAppliedEventHandler(object sender, DialogAppliedEventArgs e);
}
