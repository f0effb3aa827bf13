namespace JaldaNex.OfflineMode.GUI.Dto
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

    /// <summary>
    /// Offline source root group data transfer object implementation
    /// </summary>
    [DataContract(Name = "RootGroup", Namespace = "")]
    internal class OfflineSourceRootGroupDto : IOfflineSourceRootGroupDto
    {
       /// <summary>
       /// Both collections start empty so a new group has no null lists; deserialization via
       /// DataContract skips constructors, so they can still be null after loading.
       /// </summary>
       public OfflineSourceRootGroupDto()
        {
            this.OfflineSources = new OfflineSourceDtoList();
            // CurrentTargetIds and IsActive carry no DataMember, so they are never written or read
            // by the serializer.
            this.CurrentTargetIds = new List<string>();
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the offline sources contained in this group
        /// </summary>
        [DataMember(Name = "OfflineSources", Order = 0)]
        public OfflineSourceDtoList OfflineSources { get; set; }

        /// <summary>
        /// Gets (or sets) the ids of the targets selected
        /// </summary>
        public IList<string> CurrentTargetIds { get; set; }

        /// <summary>
        /// Gets or sets the source id
        /// </summary>
        [DataMember(Name = "Id", Order = 1)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active
        /// </summary>
        public bool? IsActive { get; set; }

        /// <summary>
        /// Gets or sets the extension data of the data object
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }

        #endregion    
    }
}
