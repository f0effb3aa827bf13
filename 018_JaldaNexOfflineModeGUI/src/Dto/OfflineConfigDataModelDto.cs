/*
 * Serializable root of the stored data model. The merge mode is written first, then the root group
 * under the element name RootGroup, and unknown elements are kept in ExtensionData for round
 * trips.
 */
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// Data transfer object of the offline config data model.
    /// </summary>
    [DataContract(Name = "OfflineConfigDataModel", Namespace = "")]
    internal class OfflineConfigDataModelDto : IOfflineConfigDataModelDto, IExtensibleDataObject
    {
        [DataMember(Name = "OfflineSourceMergeMode", Order = 0)]
        public OfflineSourceMergeMode OfflineSourceMergeMode { get; set; }
        [DataMember(Name = "RootGroup", Order = 1)]
        public IOfflineSourceRootGroupDto RootGroupDto { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
