/*
 * Creates a new offline configuration data model.
 */
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    public interface IOfflineConfigDataModelFactory
    {
        IOfflineConfigDataModel CreateDataModel();
    }
}
