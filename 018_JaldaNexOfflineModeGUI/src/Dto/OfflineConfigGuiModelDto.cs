/*
 * Serializable record of the GUI state, holding the front-end view state and the config dialog
 * state as elements 0 and 1. Both are typed as interfaces, and ExtensionData keeps any elements
 * this contract does not list.
 */
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// Data transfer object of the offline config GUI model.
    /// </summary>
    [DataContract(Name = "OfflineConfigGuiModel", Namespace = "")]
    internal class OfflineConfigGuiModelDto : IOfflineConfigGuiModelDto, IExtensibleDataObject
    {
        [DataMember(Name = "FrontEndViewState", Order = 0)]
        public IFrontEndViewState FrontEndViewState { get; set; }
        [DataMember(Name = "ConfigDialogState", Order = 1)]
        public IConfigDialogState ConfigDialogState { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
