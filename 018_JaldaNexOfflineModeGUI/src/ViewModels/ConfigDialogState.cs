/*
 * Holds a configuration dialog's position, size and active tab for data contract serialization,
 * and keeps unknown members in ExtensionData for round trips.
 */
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    [DataContract(Name = "ConfigDialogState", Namespace = "")]
    internal class ConfigDialogState : IConfigDialogState, IExtensibleDataObject
    {
        [DataMember(Order = 0)]
        public int? Left { get; set; }

        [DataMember(Order = 1)]
        public int? Top { get; set; }

        [DataMember(Order = 2)]
        public int? Width { get; set; }

        [DataMember(Order = 3)]
        public int? Height { get; set; }

        /// <summary>
        /// This has no DataMember attribute, so it is not serialized.
        /// </summary>
        public int ActiveTabPageIndex { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
