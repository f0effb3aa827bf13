/*
 * Builds overall models by pairing a data model with a GUI model, and supplies a default GUI model
 * when none is given.
 */
using System;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class OverallModelFactory : IOverallModelFactory
    {
        /// <summary>
        /// Each call creates a fresh FrontEndViewState and ConfigDialogState, so models built this
        /// way share no GUI state.
        /// </summary>
        public IOfflineConfigOverallModel CreateOverallModel(IOfflineConfigDataModel dataModel)
        {
            // Create a default GUI view model
            IOfflineConfigGuiModel guiModel = new OfflineConfigGuiModel(new FrontEndViewState(), new ConfigDialogState());
            return CreateOverallModel(dataModel, guiModel);
        }

        public IOfflineConfigOverallModel CreateOverallModel(IOfflineConfigDataModel dataModel, IOfflineConfigGuiModel guiModel)
        {
            // Both arguments must be non-null; this overload has no fallback to a default GUI
            // model.
            if (dataModel == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dataModel));
            }

            if (guiModel == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => guiModel));
            }
            return new OfflineConfigOverallModel(dataModel, guiModel);
        }

        /// <summary>
        /// Gives the concrete type that both CreateOverallModel overloads return.
        /// </summary>
        public Type OverallModelType
        {
            get { return typeof(OfflineConfigOverallModel); }
        }
    }
}
