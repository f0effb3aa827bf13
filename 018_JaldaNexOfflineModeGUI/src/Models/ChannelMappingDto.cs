using System.Runtime.Serialization;

namespace JaldaNex.OfflineMode.GUI.Models
{
    /// <summary>
    /// Data transfer object of one channel mapping in an exported channel mapping file.
    /// </summary>
    [DataContract(Name = "ChannelMapping", Namespace = "")]
    internal class ChannelMappingDto
    {
        [DataMember(Name = "BusType", Order = 0)]
        public string BusType { get; set; }
        [DataMember(Name = "SourceChannel", Order = 1)]
        public string SourceChannel { get; set; }
        [DataMember(Name = "DestinationChannel", Order = 2)]
        public string DestinationChannel { get; set; }
    }
}
