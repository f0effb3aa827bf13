/*
 * Binds the channel mapping page: a bindable mapping list, the channel count for each bus type,
 * and commands to add mappings, remove one, several or all of them, and import or export them
 * through files.
 */
using System.Collections.Generic;
using System.ComponentModel;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using Vector.WinFormsMvvm;
using ICommand = Vector.WinFormsMvvm.ICommand;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IChannelMappingConfigViewModel : IEditableViewModel
    {
        IBindingList ChannelMappings { get; }

        /// <summary>
        /// Keyed by bus type with one int each, the same shape that
        /// IChannelMappingService.GetConfiguredChannels returns.
        /// </summary>
        Dictionary<BusType, int> ConfiguredChannels { get; }

        ICommand RemoveMappingCommand { get; }

        ICommand RemoveMappingsCommand { get; }

        ICommand RemoveAllMappingsCommand { get; }

        ICommand AddMappingCommand { get; }

        ICommand AddNewMappingCommand { get; }

        ICommand LetUserImportMappingsCommand { get; }

        ICommand LetUserExportMappingsCommand { get; }
    }
}
