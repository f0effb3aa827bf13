namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Callbacks of the designer that hosts a panel control's designer.
    /// </summary>
    public interface IPanelControlDesignerCallbacks
    {
        void OnResetSymbol(object sender, System.EventArgs e);

        void OnDetachSymbols(object sender, System.EventArgs e);

        void OnDetachSelectedSymbols(object sender, System.EventArgs e);

        void SymbolProviderService_SymbolSelectionChanged(System.Collections.Generic.IList<SymbolConfiguration> args);

        void SymbolChanged(System.Collections.Generic.IList<SymbolConfiguration> args, bool shiftKeyPressed);
    }
}
