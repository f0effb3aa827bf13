using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Interface for the symbol login and handling
    /// </summary>
    public interface ISymbolProvider : IDisposable
    {
        /// <summary>
        /// Event, when symbol selection is changed in explorer / dialog
        /// </summary>
        event SymbolSelectionChangedHandler SymbolSelectionChanged;

        /// <summary>
        ///  Method to suspend symbol provider updates
        /// </summary>
        void SuspendUpdate();

        /// <summary>
        /// Method to resume symbol provider updates
        /// </summary>
        void ResumeUpdate();

        /// <summary>
        /// Method to add a database to symbol selection
        /// </summary>
        /// <param name="database">Specifies a database (DBC, LDF)</param>
        void AddDatabase(DatabaseInfo database);

        /// <summary>
        /// Method to add a DiagDescription to symbol selection
        /// </summary>
        /// <param name="diagnosticDescription">The DiagDescription</param>
        void AddDiagnosticDescription(DiagnosticDescription diagnosticDescription);

        /// <summary>
        /// Add system variable file to symbol selection.
        /// </summary>
        /// <param name="sysVarFile">File name of the system variable file.</param>
        void AddSystemVariableFile(string sysVarFile);

        /// <summary>
        /// Set Library File for FunctionBusInterface
        /// </summary>
        /// <param name="openInfoString">File name of the Library File.</param>
        void SetFunctionBusLibrary(string openInfoString);

        /// <summary>
        /// Remove all databases from symbol selection
        /// </summary>
        void RemoveDatabases();

        /// <summary>
        /// Method to show the symbol selection dialog
        /// </summary>
        /// <param name="controlTypeName">Control type name</param>
        /// <param name="controlTypeWithPropertyName">Control property with type name</param>
        /// <param name="filter">Preselection of symbol explorer tabs (Note: Several tabs can be combined)</param>
        /// <param name="preSelection">Pass a symbol configuration if there is any</param>
        void ShowDialog(string controlTypeName, string controlTypeWithPropertyName, SymbolTypes filter, SymbolDataTypes allowedDataTypes, SymbolConfiguration preSelection);

        /// <summary>
        /// Method to show node selection dialog
        /// </summary>
        /// <returns>List of selected node names</returns>
        IList<string> ShowNodeDialog();


        /// <summary>
        /// Method to provide the symbol explorer
        /// </summary>
        /// <param name="explorerFilter">Explorer filter with specified tabs</param>
        /// <returns>Symbol explorer</returns>
        Control GetExplorerControl(SymbolTypes explorerFilter);

        /// <summary>
        /// Flag to show network node in explorer or not
        /// </summary>
        bool ShowNetworks
        {
            // Read and written, so the explorer can switch the network view on and off.
            get;
            set;
        }

        /// <summary>
        /// Method to extract drag drop symbols
        /// </summary>
        /// <param name="dataObject">Drag and drop data</param>
        /// <param name="symbolControl">Origin symbol control</param>
        /// <returns></returns>
        List<SymbolConfiguration> ExtractDragDropSymbols(IDataObject dataObject, ISymbolControl symbolControl);

        /// <summary>
        /// Method to extract clipboard symbols
        /// </summary>
        /// <returns>List of symbol configuration which can be pasted from the clipboard</returns>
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
        /// Checks if the symbol explorer is provided.
        /// </summary>
        bool SymbolExplorerProvided
        {
            // Read-only; tells whether the symbol explorer is provided.
            get;
        }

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
        /// Retrieves a list of NM system variables for a specific network.
        /// </summary>
        /// <param name="network">Network name</param>
        /// <returns>List of NM system variables</returns>
        List<string> GetNMSysVars(string network);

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
        /// Retrieves the network name of a configured database with the specified alias.
        /// </summary>
        /// <param name="dbName">Database alias name</param>
        /// <returns>Related network name</returns>
        string GetNetworkName(string dbName);

        /// <summary>
        /// Is FunctionBusInterface or DiagnosticService configures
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
        /// Popup list provider for a control type and property.
        /// </summary>
        SymbolListDataProvider GetPopupListProvider(string controlTypeName, string controlTypeWithPropertyName);

        /// <summary>
        /// Finds the symbol configuration for a popup list item.
        /// </summary>
        SymbolConfiguration GetSymbolConfigForPopupListItem(PopupListItem item);

        /// <summary>
        /// Finds the symbol configuration from a text value and a configuration.
        /// </summary>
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
