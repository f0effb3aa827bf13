/*
 * Holds one offline source group for data contract serialization; only OfflineSources, Id and
 * IsActive are serialized, in their Order values, and CurrentTargetIds has no DataMember
 * attribute, so it is never serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    ///  The data transfer object for an offline source group.
    /// </summary>
    [DataContract(Name = "OfflineSourceGroup", Namespace = "")]
    internal class OfflineSourceGroupDto : IOfflineSourceGroupDto, IExtensibleDataObject
    {
        /// <summary>
        /// DataContractSerializer does not run this constructor, so these empty lists are present
        /// only for objects created in code.
        /// </summary>
        public OfflineSourceGroupDto()
        {
            OfflineSources = new OfflineSourceDtoList();
            CurrentTargetIds = new List<string>();
        }

        /// <summary>
        /// The list of offline sources.
        /// </summary>
        [DataMember(Name = "OfflineSources", Order = 0)]
        public OfflineSourceDtoList OfflineSources { get; set; }
        public IList<string> CurrentTargetIds { get; set; }
        [DataMember(Name = "Id", Order = 1)]
        public string Id { get; set;  }
        [DataMember(Name = "IsActive", Order = 4)]
        public bool? IsActive { get; set; }
        /// <summary>
        /// Filled by the serializer with elements this contract does not know, so they are written
        /// back out unchanged.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
