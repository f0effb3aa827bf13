/*
 * Serializable record of a video offline source, holding file name, current target IDs, ID and
 * nullable active flag in that order under an empty namespace. Unknown elements are kept in
 * ExtensionData.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// Data transfer object of a video offline source, as stored in the configuration.
    /// </summary>
    [DataContract(Name = "VideoOfflineSource", Namespace = "")]
    internal class VideoOfflineSourceDto : IVideoOfflineSourceDto, IExtensibleDataObject
    {
        public VideoOfflineSourceDto()
        {
            // Deserialization does not call this constructor, so only objects created in code are
            // sure to have a non-null list.
            CurrentTargetIds = new List<string>();
        }

        [DataMember(Name = "FileName", Order = 0)]
        public string FileName { get; set; }
        [DataMember(Name = "CurrentTargetIds", Order = 1)]
        public IList<string> CurrentTargetIds { get; set; }
        [DataMember(Name = "Id", Order = 2)]
        public string Id { get; set; }
        [DataMember(Name = "IsActive", Order = 3)]
        public bool? IsActive { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
