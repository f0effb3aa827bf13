/*
 * Returns the current break condition tree or lets the user define one, with the outcome reported
 * as a bool.
 */
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    interface IBreakConditionService
    {
        IBreakCondition GetCurrentConditionTree();
        bool LetUserDefineConditionTree();
    }
}
