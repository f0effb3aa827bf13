/*
 * Moves a configuration data model to and from legacy data; reading takes an existing model and
 * returns a model.
 */
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface ILegacyDataService
    {
        void WriteBackDataModelToLegacyData(IOfflineConfigDataModel dataModel);

        IOfflineConfigDataModel ReadDataModelFromLegacyData(IOfflineConfigDataModel dataModel);
    }
}
