namespace JaldaNex.OfflineMode.GUI.Metadata
{
    using System;
    using System.Collections.Generic;
    using JaldaNex.OfflineMode.GUI.Helpers;
    using Interfaces;

    /// <summary>
    /// This class stores a set of metadata providers of which every one is assigned to a specific offline source providers.
    /// </summary>
    internal class MetadataProviderStorage : IMetadataProviderStorage
    {
        #region Attributes

        /// <summary>
        /// Assignment between offline source providers and metadata providers.
        /// </summary>
        private readonly Dictionary<Type, List<IMetadataProvider>> mMetadataProviderDict;

        #endregion Attributes
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataProviderStorage"/> class.
        /// </summary>
        public MetadataProviderStorage()
        {
            mMetadataProviderDict = new Dictionary<Type, List<IMetadataProvider>>();
        }

        #endregion Constructors
        #region Methods

        /// <summary>
        /// Adds a metadata provider to the list of metadata providers for the specified offline source provider.
        /// </summary>
        /// <param name="offlineSourceType">The type of the offline source provider for which to use this metadata provider.</param>
        /// <param name="provider">The metadata provider the add.</param>
        public void AddProvider(Type offlineSourceType, IMetadataProvider provider)
        {
            // Null checks come before any dictionary access, because Dictionary throws on a null
            // key and a null provider would be stored and later handed to callers.
            if (provider == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => provider));
            }

            if (offlineSourceType == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSourceType));
            }

            // Providers are kept per exact offline source type; a derived or base type gets its
            // own separate list.
            if (mMetadataProviderDict.ContainsKey(offlineSourceType))
            {
                // The same provider instance is added only once per type, so repeated registration
                // does not make it run twice.
                if (!mMetadataProviderDict[offlineSourceType].Contains(provider))
                {
                    mMetadataProviderDict[offlineSourceType].Add(provider);
                }
            }
            else
            {
                // The first provider for a type creates that type's list, so no stored list is
                // ever empty.
                mMetadataProviderDict.Add(offlineSourceType, new List<IMetadataProvider>() {provider});
            }
        }

        /// <summary>
        /// Retrieves all metadata providers which are assigned to the specified offline source provider.
        /// </summary>
        /// <param name="offlineSourceType">The type of the offline source provider for which to retrieve the metadata providers.</param>
        /// <returns>The list of metadata providers.</returns>
        public IEnumerable<IMetadataProvider> GetProviders(Type offlineSourceType)
        {
            if (offlineSourceType == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSourceType));
            }

            // An unknown type yields a new empty list rather than null, so callers can enumerate
            // without checking.
            if (!mMetadataProviderDict.ContainsKey(offlineSourceType))
            {
                return new List<IMetadataProvider>();
            }

            // This returns the stored list itself, so a caller that casts it back to a list could
            // change the registry.
            return mMetadataProviderDict[offlineSourceType];
        }

        /// <summary>
        /// Retrieves all stored metadata providers.
        /// </summary>
        /// <returns>The list of metadata providers.</returns>
        public IEnumerable<IMetadataProvider> GetAllProviders()
        {
            // A provider registered under several types shows up once per type here, because
            // nothing removes duplicates.
            List<IMetadataProvider> tmpProviders = new List<IMetadataProvider>();

            foreach (KeyValuePair<Type, List<IMetadataProvider>> kvPair in mMetadataProviderDict)
            {
                tmpProviders.AddRange(kvPair.Value);
            }

            return tmpProviders;
        }

        #endregion Methods
    }
}
