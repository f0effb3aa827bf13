/*
 * Fields that every stored offline source shares: an ID, a list of current target IDs and a
 * nullable active flag.
 */
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Stored offline source.
    /// </summary>
    public interface IOfflineSourceDto : IDto
    {
        IList<string> CurrentTargetIds { get; set; }

        string Id { get; set; }

        bool? IsActive { get; set; }
    }
}
