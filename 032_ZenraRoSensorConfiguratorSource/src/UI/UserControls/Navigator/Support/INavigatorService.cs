/*
 * Operations the navigation tree hands to its owner: reading the configuration; adding channels;
 * copy, paste and drag-drop; removing and disabling items; XML import and export; and notices
 * after the tree itself has added, changed, disabled or removed an item.
 */
using System.Collections.Generic;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support
{
    /// <summary>
    /// Interface for providing services to the navigation tree.
    /// </summary>
    internal interface INavigatorService
    {
        SensorConfig Configuration { get; }
        void AddChannel(SensorTypes type);
        void AddChannelFromPresetRequested();
        void CopyItems(IEnumerable<ConfigItem> items);
        void DisableAllChannels();
        /// <summary>
        /// Receives the Ctrl key state as a flag, so the implementation decides how a Ctrl drop
        /// differs from a plain one.
        /// </summary>
        void DoDragDrop(List<ConfigItem> draggedItems, ConfigItem targetItem, bool hasCtrlModifier);
        void HandleItemWasAddedInNavigator(ConfigItem item);
        void HandleItemWasChangedInNavigator();
        void HandleItemWasDisabledInNavigator();
        void HandleItemWasRemovedInNavigator();
        void HandleXmlExportRequest(ConfigItem item);
        void HandleXmlItemImportRequest(ConfigItem item);
        void ImportConfigFromFile(string fileName);
        void PasteItemsAt(IEnumerable<ConfigItem> items);
        void RemoveSpecificItemsFromConfig(IEnumerable<ConfigItem> items);
    }
}
