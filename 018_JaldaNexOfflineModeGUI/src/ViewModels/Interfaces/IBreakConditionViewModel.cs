/*
 * One break condition entry with a type, a name and an enabled flag; Id and ParentId are read-only
 * ints, and Model gives the underlying condition.
 */
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IBreakConditionViewModel
    {
        BreakConditionType Type { get; set; }

        string Name { get; set; }

        bool IsEnabled { get; set; }

        int Id { get; }

        int ParentId { get; }

        IBreakCondition Model { get; }
    }
}
