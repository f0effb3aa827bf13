/*
 * Serializable record of an image-sequence offline source, with explicit element names and order
 * under an empty namespace. ExtensionData keeps any elements this contract does not know, so they
 * survive a read followed by a write.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// Data transfer object of an image sequence offline source, as stored in the configuration.
    /// </summary>
    [DataContract(Name = "ImageSequenceOfflineSource", Namespace = "")]
    internal class ImageSequenceOfflineSourceDto : IImageSequenceOfflineSourceDto, IExtensibleDataObject
    {
        public ImageSequenceOfflineSourceDto()
        {
            // DataContractSerializer does not run this constructor. A deserialized instance whose
            // data lacks CurrentTargetIds therefore holds null instead of an empty list.
            CurrentTargetIds = new List<string>();
        }

        [DataMember(Name = "DirectoryName", Order = 0)]
        public string DirectoryName { get; set; }
        [DataMember(Name = "Pattern", Order = 1)]
        public string Pattern { get; set; }
        [DataMember(Name = "CurrentTargetIds", Order = 2)]
        public IList<string> CurrentTargetIds { get; set; }
        [DataMember(Name = "Id", Order = 3)]
        public string Id { get; set; }
        [DataMember(Name = "IsActive", Order = 4)]
        public bool? IsActive { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
