/*
 * Registry of metadata providers keyed by offline source type, the counterpart of the
 * per-extension storage. Each type may map to several providers.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Metadata providers per offline source type.
    /// </summary>
    public interface IMetadataProviderStorage
    {
        void AddProvider(Type offlineSourceType, IMetadataProvider provider);

        IEnumerable<IMetadataProvider> GetProviders(Type offlineSourceType);

        IEnumerable<IMetadataProvider> GetAllProviders();
    }
}
