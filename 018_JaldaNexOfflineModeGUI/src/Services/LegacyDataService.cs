using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    ///<summary>
    ///Implementation of the <see cref="ILegacyDataService"/> interface.
    ///</summary>
    internal class LegacyDataService : ILegacyDataService
    {
        private readonly IOfflineConfigProxy mProxy;

        /// <summary>
        /// The proxy is required. All reads and writes are delegated to it, and the field is
        /// readonly, so it cannot be swapped later.
        /// </summary>
        public LegacyDataService(IOfflineConfigProxy proxy)
        {
            if (proxy == null)    throw new System.ArgumentNullException(GeneralUtil.GetMemberName(() => proxy));
            mProxy = proxy;
        }

        ///<summary>
        ///Writes back the data in the data model to the legacy data.
        ///</summary>
        /// <param name="dataModel">Data model containing the new configuration data.</param>
        public void WriteBackDataModelToLegacyData(IOfflineConfigDataModel dataModel)
        {
            // A null data model fails here, before it reaches the proxy.
            if (null == dataModel)
                throw new System.ArgumentNullException(GeneralUtil.GetMemberName(() => dataModel));
            mProxy.WriteDataModelToLegacyData(dataModel);
        }

        ///<summary>
        ///Read the data in the data model from the legacy data.
        ///</summary>
        ///<param name="dataModel">Data model to write the configuration data in.</param>
        ///<returns>Returns the data model with configuration data.</returns>
        public IOfflineConfigDataModel ReadDataModelFromLegacyData(IOfflineConfigDataModel dataModel)
        {
            // The data model is passed to the proxy unchanged, and the proxy's return value is
            // returned as is.
            return mProxy.ReadDataModelFromLegacyData(dataModel);
        }
    }
}
