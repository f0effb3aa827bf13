/*
 * Pairs the configuration data model with its GUI layout model; only the data model has a setter.
 */
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Models.Interfaces
{
    internal interface IOfflineConfigOverallModel
    {
        IOfflineConfigDataModel DataModel { get; set; }

        IOfflineConfigGuiModel GuiModel { get; }
    }
}
