/*
 * Builds the overall model from a data model, either with a GUI model the caller supplies or
 * without one.
 */
using System;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    interface IOverallModelFactory
    {
        IOfflineConfigOverallModel CreateOverallModel(IOfflineConfigDataModel dataModel);

        IOfflineConfigOverallModel CreateOverallModel(IOfflineConfigDataModel dataModel,
                                                      IOfflineConfigGuiModel guiModel);

        /// <summary>
        /// Exposes the concrete overall model type as a Type object for callers that need it at
        /// runtime.
        /// </summary>
        Type OverallModelType { get; }
    }
}
