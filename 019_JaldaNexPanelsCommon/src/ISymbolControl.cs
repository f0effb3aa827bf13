using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Control that binds its properties to bus symbols, with one configuration for each symbol
    /// property.
    /// </summary>
    public interface ISymbolControl
    {
        /// <summary>
        /// Holds a collection of symbol configurations. One for each symbol property of the control.
        /// </summary>
        Dictionary<string, SymbolConfiguration> SymbolConfigurations { get; }

        /// <summary>
        /// Get the symbol configuration by symbol property.
        /// </summary>
        /// <param name="symbolPropertyName">Name of the symbol property</param>
        /// <returns>The symbol configuration object</returns>
        SymbolConfiguration GetSymbolConfiguration(string symbolPropertyName);

        /// <summary>
        /// Retrieves the current Appserver symbol.
        /// </summary>
        /// <param name="symbolConfiguration">Symbol configuration object</param>
        /// <returns>The symbol object or null if not available</returns>
        Symbol GetRuntimeSymbol(SymbolConfiguration symbolConfiguration);


        /// <summary>
        /// Abstract method to announce a symbol-value-change.
        /// Derived custom control has to implement the reaction. 
        /// </summary>
        /// <param name="symbol">Symbol</param>
        void OnRxValue(Symbol symbol);

        /// <summary>
        /// Retrieves the value type for the specified symbol configuration.
        /// </summary>
        /// <param name="symbolConfiguration">Symbol configuration</param>
        /// <returns>Value type</returns>
        SymbolValueTypes GetSymbolValueType(SymbolConfiguration symbolConfiguration);

        /// <summary>
        /// Retrieves the last known symbol object for the given symbol configuration.
        /// </summary>
        /// <param name="symbolPropertyName">Symbol property name</param>
        /// <param name="symbolConfiguration">Symbol configuration object</param>
        /// <param name="defaultDatabaseSettings">Default database settings object</param>
        /// <param name="initialize">Indicates if values and states shall be reset, if no database is given.</param>
        void SymbolChanged(string symbolPropertyName, SymbolConfiguration symbolConfiguration, DefaultDatabaseSettings defaultDatabaseSettings, bool initialize);

        /// <summary>
        /// Should be overridden by controls which support additional properties to the standard symbol default properties.<br/>
        /// Not supported tabs of the explorer will be deactivated (e. g. START/STOP values are disabled on indicator controls).
        /// </summary>
        /// <param name="symbolConfiguration">Symbol configuration business object</param>
        /// <returns>The symbol properties to be edited by the symbol provider</returns>
        SymbolExchangeDataTypes WantsSymbolExchangeDataTypes(SymbolConfiguration symbolConfiguration);

        /// <summary>
        /// Paired with EndUpdate; every BeginUpdate needs a matching EndUpdate.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// Ends the update begun by BeginUpdate.
        /// </summary>
        void EndUpdate();

        /// <summary>
        /// Links a runtime symbol to a configuration.
        /// </summary>
        void AddRuntimeSymbol(SymbolConfiguration symbolConfiguration, Symbol symbol);

        /// <summary>
        /// Removes the runtime symbol linked to a configuration.
        /// </summary>
        void RemoveRuntimeSymbol(SymbolConfiguration symbolConfiguration);

        /// <summary>
        /// To be implemented by every symbol control. It shall set the two references with appropriate values.
        /// </summary>
        /// <param name="symbolType">Symbol type</param>
        /// <param name="tooltip">Tooltip text</param>
        void GetControlTooltip(ref SymbolTypes symbolType, ref string tooltip);

        /// <summary>
        /// Windows Forms control behind this symbol control.
        /// </summary>
        Control SymbolControl { get; }

        /// <summary>
        /// Sets up the configurations for each symbol property.
        /// </summary>
        void InitializeSymbolConfigurations();

        /// <summary>
        /// Checks the symbol data types and returns the error as a GeneralError.
        /// </summary>
        GeneralError CheckSymbolDataTypes();

        /// <summary>
        /// Checks the runtime symbol of one configuration and returns the error.
        /// </summary>
        GeneralError CheckRuntimeSymbol(SymbolConfiguration symbolConfiguration);

        /// <summary>
        /// Tells whether the named property needs a unit.
        /// </summary>
        bool NeedsUnit(string propertyName);

        /// <summary>
        /// Paired with UnregisterMouseEnterForToolTip.
        /// </summary>
        void RegisterMouseEnterForToolTip();

        /// <summary>
        /// Ends what RegisterMouseEnterForToolTip set up.
        /// </summary>
        void UnregisterMouseEnterForToolTip();

      }
}
