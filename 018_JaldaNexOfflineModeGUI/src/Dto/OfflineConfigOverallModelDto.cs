using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// Data transfer object of the overall model; the root of the stored configuration.
    /// </summary>
    [DataContract(Name = "OfflineConfigOverallModel", Namespace = "")]
    internal class OfflineConfigOverallModelDto : IOfflineConfigOverallModelDto, IExtensibleDataObject
    {
        [DataMember(Name = "DataModel", Order = 0)]
        public IOfflineConfigDataModelDto DataModel { get; set; }
        [DataMember(Name = "GuiModel", Order = 1)]
        public IOfflineConfigGuiModelDto GuiModel { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
