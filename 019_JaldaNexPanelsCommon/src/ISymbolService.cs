/*
 * Declares what a symbol service offers panels: binding symbol controls to symbols through a
 * configuration, removing bindings per control or per panel, passing received and sent value
 * changes, and raising database disconnect and reconnect events.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public interface ISymbolService
    {
        void RegisterControl(IPanel panel, ISymbolControl symbolControl, string propertyName, SymbolConfiguration symbolConfiguration);
        void UnregisterSymbolFromControl(IPanel panel, ISymbolControl symbolControl, SymbolConfiguration symbolConfiguration);
        void UnregisterPanel(IPanel panel);
        void RxValuesChanged(ICollection<Symbol> symbols);
        /// <summary>
        /// valueType is a flag set, so one value can name several representations.
        /// </summary>
        void TxValueChanged(ISymbolControl symbolControl, Symbol symbol, SymbolValueTypes valueType);
        Symbol GetSubscribedSymbol(ISymbolControl symbolControl);
        string GetDynamicToolTip(Symbol symbol);

        event EventHandler DatabaseDisconnect;
        event EventHandler DatabaseReconnect;
    }
}
