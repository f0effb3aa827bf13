/*
 * Registry of metadata providers keyed by file extension. One extension can yield several
 * providers, and GetAllProviders returns every registered one.
 */
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Metadata providers per file extension.
    /// </summary>
    public interface IFileBasedMetadataProviderStorage
    {
        void AddProvider(string fileExtension, IMetadataProvider provider);

        IEnumerable<IMetadataProvider> GetProviders(string fileExtension);

        IEnumerable<IMetadataProvider> GetAllProviders();
    }
}
