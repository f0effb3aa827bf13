using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// The stored offline sources of a group.
    /// </summary>
    [CollectionDataContract(Name = "OfflineSources", Namespace = "")]
    internal class OfflineSourceDtoList : List<IOfflineSourceDto>
    {
    }
}
