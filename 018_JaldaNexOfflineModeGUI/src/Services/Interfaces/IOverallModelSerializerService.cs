/*
 * Turns an overall model into a string and back; the reverse step returns an
 * IOfflineConfigOverallModel that holds both the data part and the GUI part.
 */
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IOverallModelSerializerService
    {
        string GetSerializedOverallModel(IOfflineConfigOverallModel overallModel);

        IOfflineConfigOverallModel DeserializeAndCombineOverallModel(string serializedOverallModel);
    }
}
