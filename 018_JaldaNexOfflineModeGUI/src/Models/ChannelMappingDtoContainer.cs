/*
 * Root element ChannelMappings of an exported mapping file, with the mappings listed under
 * Mappings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JaldaNex.OfflineMode.GUI.Models
{
    /// <summary>
    /// Root of an exported channel mapping file.
    /// </summary>
    [DataContract(Name = "ChannelMappings", Namespace = "")]
    internal class ChannelMappingDtoContainer
    {
        public ChannelMappingDtoContainer()
        {
            // Deserialization skips this constructor, so a file without Mappings gives a null
            // list.
            ChannelMappings = new List<ChannelMappingDto>();
        }

        [DataMember(Name = "Mappings", Order = 0)]
        public List<ChannelMappingDto> ChannelMappings { get; set; }
    }
}
