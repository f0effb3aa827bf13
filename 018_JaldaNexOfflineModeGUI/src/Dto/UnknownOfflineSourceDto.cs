using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// Base class for offline source DTO classes. Provides contract namespace and attributes
    /// </summary>
    [DataContract(Name = "UnknownOfflineSource", Namespace = "")]
    public class UnknownOfflineSourceDto : IUnknownSourceDto
    {
        /// <summary>
        /// List of target interfaces the offline source is assigned to.
        /// </summary>
        public IList<string> CurrentTargetIds { get; set; }

        /// <summary>
        /// Gets or sets id of the source.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the source should be used for reading data.
        /// </summary>
        public bool? IsActive { get; set; }

        #region IExtensibleDataObject members

        /// <summary>
        /// Keeps XML members that this contract does not declare, so a saved unknown source is
        /// written back without losing them.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }
}
