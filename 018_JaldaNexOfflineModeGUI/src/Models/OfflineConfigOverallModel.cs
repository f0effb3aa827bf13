using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Models
{
    /// <summary>
    /// The data model together with the GUI model; what the configuration stores.
    /// </summary>
    internal class OfflineConfigOverallModel : IOfflineConfigOverallModel
    {
        public OfflineConfigOverallModel(IOfflineConfigDataModel dataModel, IOfflineConfigGuiModel guiModel)
        {
            DataModel = dataModel;
            GuiModel = guiModel;
        }

        public IOfflineConfigDataModel DataModel { get; set; }

        public IOfflineConfigGuiModel GuiModel { get; private set; }
    }
}
