/*
 * Routes each metadata request to one of several registered providers, chosen by the offline
 * source's runtime type. Candidates come from the provider storage, first by the exact type and,
 * if none are registered for it, by the interfaces that type implements. Among them, the first
 * whose IsSourceOfExpectedFormat accepts the source handles the call. Get and set throw
 * InvalidOperationException when no candidate accepts, and cancellation is forwarded to every
 * stored provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    internal class OfflineSourceMetadataProvider : IMetadataProvider
    {
        /// <summary>
        /// Looks up registered providers by source type; GetAllProviders is used only for
        /// cancellation.
        /// </summary>
        private readonly IMetadataProviderStorage mMetadataProviderStorage;

        public OfflineSourceMetadataProvider(IMetadataProviderStorage metadataProviderStorage)
        {
            if (metadataProviderStorage == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => metadataProviderStorage));
            }

            mMetadataProviderStorage = metadataProviderStorage;
        }

        public void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (metadata == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => metadata));
            }

            // The chosen provider is the first accepting candidate in the order the storage
            // returns them, so that order decides which provider writes when several accept.
            var provider = GetMetadataProvider(offlineSource);

            if (provider == null)
            {
                throw new InvalidOperationException(string.Format(ExceptionTexts.UnexpectedSourceFormat, offlineSource));
            }

            provider.SetMetadata(offlineSource, metadata);
        }

        public IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            var provider = GetMetadataProvider(offlineSource);

            if (provider == null)
            {
                throw new InvalidOperationException(string.Format(ExceptionTexts.UnexpectedSourceFormat, offlineSource));
            }

            // Exceptions from the chosen provider propagate unchanged.
            return provider.GetMetadata(offlineSource);
        }

        public DateTime? GetMeasurementStart(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            DateTime? result;
            // The lookup is repeated only when TryGetMeasurementStart fails. It separates an
            // unknown format, which throws, from a known format that has no start time, which
            // returns null. Example: if the accepting provider's TryGetMeasurementStart returns
            // false, the lookup finds that provider again and null is returned.
            if (!this.TryGetMeasurementStart(offlineSource, out result) && this.GetMetadataProvider(offlineSource) == null)
            {
                throw new InvalidOperationException(string.Format(ExceptionTexts.UnexpectedSourceFormat, offlineSource));
            }

            return result;
        }

        public bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementStart)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Set before the lookup because an out parameter must be assigned even when no
            // provider is found.
            measurementStart = null;

            var provider = this.GetMetadataProvider(offlineSource);

            // The && skips the provider call when no candidate accepts, leaving measurementStart
            // null.
            return provider != null && provider.TryGetMeasurementStart(offlineSource, out measurementStart);
        }

        public bool IsSourceOfExpectedFormat(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            var providers = this.GetMetadataProviderList(offlineSource);

            // Any stops at the first candidate that accepts; an empty candidate list gives false
            // instead of an exception.
            return providers.Any(provider => provider.IsSourceOfExpectedFormat(offlineSource));
        }

        public void CancelGetMetadata()
        {
            // ToList materialises the storage's sequence so that List.ForEach can be used. Every
            // stored provider is told to cancel, not only the one handling a particular source.
            var providers = mMetadataProviderStorage.GetAllProviders().ToList();
            providers.ForEach(provider => provider.CancelGetMetadata());
        }

        private IMetadataProvider GetMetadataProvider(IOfflineSource offlineSource)
        {
            // If the combined list is empty, the loop below tries the interfaces one by one and
            // keeps the providers of the first interface that has any.
            IList<IMetadataProvider> providerList = this.GetMetadataProviderList(offlineSource).ToList();
            if (!providerList.Any() && !offlineSource.GetType().IsInterface)
            {
                Type[] sourceInterfaces = offlineSource.GetType().GetInterfaces();
                foreach (var sourceInterface in sourceInterfaces)
                {
                    providerList = mMetadataProviderStorage.GetProviders(sourceInterface).ToList();
                    if (providerList.Any())
                    {
                        break;
                    }
                }
            }

            // The first candidate whose format check passes wins. If none passes, null is
            // returned, which the public callers turn into an InvalidOperationException or a false
            // result.
            return providerList.FirstOrDefault(metadataProvider => metadataProvider.IsSourceOfExpectedFormat(offlineSource));
        }

        private IEnumerable<IMetadataProvider> GetMetadataProviderList(IOfflineSource offlineSource)
        {
            // Exact-type registrations take precedence. Interface registrations are gathered only
            // when none exist for the runtime type, and then from all interfaces, in the order
            // GetInterfaces returns them.
            var result = mMetadataProviderStorage.GetProviders(offlineSource.GetType()).ToList();

            if (!result.Any() && !offlineSource.GetType().IsInterface)
            {
                Type[] sourceInterfaces = offlineSource.GetType().GetInterfaces();
                foreach (var sourceInterface in sourceInterfaces)
                {
                    result.AddRange(mMetadataProviderStorage.GetProviders(sourceInterface).ToList());
                }
            }

            return result;
        }
    }
}
