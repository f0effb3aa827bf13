using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// High level interface for the symbol provider of CANape
    /// Implements functions for managing such as 
    /// * Database awareness
    /// * Symbol events
    /// * Explorer
    /// * DragDrop support
    /// </summary>
    public interface ISymbolProviderService : IDisposable
    {
        /// <summary>
        /// Event, when symbol selection is changed in explorer / dialog
        /// </summary>
        event SymbolSelectionChangedHandler SymbolSelectionChanged;

        /// <summary>
        /// Event, when symbols of a control shall be updated
        /// </summary>
        event EventHandler SymbolChanged;

        /// <summary>
        /// Method to show the symbol selection dialog
        /// </summary>
        /// <param name="controlTypeName">Control type name</param>
        /// <param name="controlTypeWithPropertyName">Control property with type name</param>
        /// <param name="filter">Preselection of symbol explorer tabs (Note: Several tabs can be combined)</param>
        /// <param name="preSelection">Pass a symbol configuration if there is any</param>
        void ShowDialog(string controlTypeName,
                        string controlTypeWithPropertyName,
                        SymbolTypes filter,
                        SymbolConfiguration preSelection);

        /// <summary>
        /// Method to show node selection dialog
        /// </summary>
        /// <returns>List of selected node names</returns>
        IList<string> ShowNodeDialog();

        /// <summary>
        /// Method to extract symbols from drag and drop
        /// </summary>
        /// <param name="dataObject">Drag and drop data</param>
        /// <param name="symbolControl">Origin symbol control</param>
        /// <returns>A list of symbol configuration objects</returns>
        List<SymbolConfiguration> ExtractDragDropSymbols(IDataObject dataObject, ISymbolControl symbolControl);

        /// <summary>
        /// Method to extract symbols from clipboard
        /// </summary>
        /// <returns>List of symbol configuration which were copied to the clipboard</returns>
        List<SymbolConfiguration> ExtractClipboardSymbols();

        /// <summary>
        /// Copy a symbol to clipboard
        /// </summary>
        /// <param name="symbolConfig">Symbol configuration</param>
        void CopySymbolToClipboard(SymbolConfiguration symbolConfig);

        /// <summary>
        /// Extracts configuration objects from a message and a corresponding database, if the database is connected.
        /// </summary>
        /// <param name="msgConfig">Message configuration object</param>
        /// <returns>A list of symbol configurations</returns>
        /// <remarks>The extracted symbol configurations don't have a connected database which means that
        /// the res must be empty.</remarks>
        List<SymbolConfiguration> ExtractSignalConfigurations(MessageConfiguration msgConfig);

        /// <summary>
        /// Method to fire symbol changed event
        /// </summary>
        /// <param name="control">Control for which symbol event is fired</param>
        void FireControlSymbolChanged(Control control);

        /// <summary>
        /// Method to get the default symbol settings of the configured databases
        /// </summary>
        /// <param name="symbolConfiguration">Symbol configuration</param>
        /// <returns>Default database settings</returns>
        /// <remarks>The returned database settings might be null.</remarks>
        DefaultDatabaseSettings GetDefaultDatabaseSettings(SymbolConfiguration symbolConfiguration);

        /// <summary>
        /// Method to check if a symbol exists or not
        /// </summary>
        /// <param name="symbolConfiguration">Symbol configuration</param>
        /// <returns></returns>
        bool SymbolExists(SymbolConfiguration symbolConfiguration);

        /// <summary>
        /// Checks if the data type of an Data Base symbol is of the specified kind
        /// </summary>
        /// <param name="symbolConfiguration">Symbol configuration</param>
        /// <param name="dataType">Requested data type</param>
        /// <returns></returns>
        bool SymbolHasDatatypeOfDatabase(SymbolConfiguration symbolConfiguration, out SymbolDataTypes dataType);

        /// <summary>
        /// Determines whether or not the actual or the scaled value is a floating point value.
        /// </summary>
        /// <param name="symbolConfiguration"></param>
        /// <param name="rawValue"></param>
        /// <returns></returns>
        bool IsValueFloatingPoint(SymbolConfiguration symbolConfiguration, bool rawValue);

        /// <summary>
        /// Returns true whether the system variable is read-only or it is not a system variable.
        /// </summary>
        /// <param name="symbolConfiguration">The symbol configuration.</param>
        bool IsSystemVariableReadOnly(SymbolConfiguration symbolConfiguration);

        /// <summary>
        /// Retrieves a complete list with all networks which has been connected with symbol provider.
        /// </summary>
        /// <returns>List with network names</returns>
        List<string> GetNetworks();

        /// <summary>
        /// Is FunctionBusInterface configures
        /// </summary>
        void ContainConfigDiagnosticFunctionBus(out bool containDiagnostic, out bool containFunctionBus);

        /// <summary>
        /// Method to get a custom image of the indicator from the configuration service.
        /// If the symbolConfig or image don't exist return null.
        /// </summary>
        /// <param name="symbolConfig">Symbol configuration</param>
        Image GetCustomImage(SymbolConfiguration symbolConfig);

        /// <summary>
        /// Checks, if one or more symbols of the given symbol type are available.
        /// </summary>
        /// <param name="symbolType">Symbol type</param>
        /// <returns>True if one or more symbols of the given type are available.</returns>
        bool IsOneOrMoreSymbolTypeAvailable(SymbolTypes symbolType);

        /// <summary>
        /// Checks, if the given symbol type is available.
        /// </summary>
        /// <param name="symbolType">Symbol type</param>
        /// <returns>True if the symbol type is available.</returns>
        bool IsSymbolTypeAvailable(SymbolTypes symbolType);

        /// <summary>
        /// Retrieves the function options of the function method.
        /// </summary>
        /// <param name="data">The function bus symbol.</param>
        bool FillFunctionBusMethodParameterList(FunctionBusMethodConfiguration data);

        /// <summary>
        /// Popup list provider for a control type and property; the same member exists on
        /// ISymbolProvider.
        /// </summary>
        SymbolListDataProvider GetPopupListProvider(string controlTypeName, string controlTypeWithPropertyName);

        /// <summary>
        /// Retrieves the symbol config from popup item
        /// </summary>
        /// <param name="item"></param>
        /// <returns>null if parameter item null or user value</returns>
        SymbolConfiguration GetSymbolConfigForPopupListItem(PopupListItem item);

        /// <summary>
        /// Retrieves the symbol config from popup item
        /// </summary>
        /// <param name="value"></param>
        /// <param name="symbolConfiguration"></param>
        /// <returns>null if parameter value null or empty or user value</returns>
        SymbolConfiguration GetSymbolConfigForPopupListItem(string value, SymbolConfiguration symbolConfiguration);

        /// <summary>
        /// Updates to an array element from a popup list item.
        /// </summary>
        void UpdateToArrayElement(PopupListItem item);

        /// <summary>
        /// Raises symbol change for the listed configurations.
        /// </summary>
        void FireSymbolChanged(IList<SymbolConfiguration> list);
    }
}
