/*
 * The saved layout of the front end: column states, the height of the extensible metadata panel,
 * and whether that panel is expanded.
 */
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IFrontEndViewState
    {
        IList<IColumnState> ColumnStates { get; }

        int ExtensibleMetadataHeight { get; set; }

        bool IsExtensibleMetadataExpanded { get; set; }
    }
}
