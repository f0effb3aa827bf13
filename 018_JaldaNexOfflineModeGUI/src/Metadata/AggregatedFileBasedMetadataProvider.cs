using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    /// <summary>
    /// Metadata provider, that is an aggregate of many file extension specific providers,
    /// which are accessed via a <see cref="IFileBasedMetadataProviderStorage"/>.
    /// </summary>
    internal class AggregatedFileBasedMetadataProvider : IMetadataProvider
    {
        /// <summary>
        /// Shared by every call; the storage decides which providers exist per extension, so
        /// registration elsewhere controls what this class can handle.
        /// </summary>
        private readonly IFileBasedMetadataProviderStorage mMetadataProviderStorage;

        /// <summary>
        /// Constructor of the <see cref="AggregatedFileBasedMetadataProvider"/>
        /// </summary>
        /// <param name="providerStorage">The storage, which holds specialized metadata providers for file based offline sources
        ///  (e.g. file extension specific metadata providers)</param>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="providerStorage"/> is null</exception>
        public AggregatedFileBasedMetadataProvider(IFileBasedMetadataProviderStorage providerStorage)
        {
            if (providerStorage == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => providerStorage));
            }

            mMetadataProviderStorage = providerStorage;
        }

        /// <summary>
        /// Sets the metadata for the given source. Actually delegates it to a corresponding source specific metadata provider.
        /// </summary>
        /// <param name="offlineSource">The source for which the metadata shall be set </param>
        /// <param name="metadata">The metadata to set </param>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="offlineSource"/> or <paramref name="metadata"/> are null</exception>
        /// <exception cref="ArgumentException">Thrown, if <paramref name="offlineSource"/> is not of type <see cref="IFileBasedOfflineSource"/>
        ///  or does not hold a valid filename.</exception>
        /// <exception cref="InvalidOperationException">Thrown, if metadata could not be set, because the given file extension is not
        ///  supported, i.e. no corresponding file extension provider has been registered.</exception>
        public void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            IFileBasedOfflineSource fileBasedOfflineSource = offlineSource as IFileBasedOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (string.IsNullOrWhiteSpace(fileBasedOfflineSource.FileName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (metadata == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => metadata));
            }

            // Resolution checks that the file exists and then asks each provider registered for
            // its extension to recognize the format, so this may throw FileNotFoundException
            // before the null check below.
            IMetadataProvider metadataProvider = GetMetadataProvider(fileBasedOfflineSource);

            // A null here means no registered provider recognized the file, either because the
            // extension is unknown or because every provider for it rejected the format.
            if (metadataProvider == null)
            {
                throw new InvalidOperationException(string.Format(ExceptionTexts.UnexpectedFileFormat, offlineSource));
            }
            
            // The original source is passed rather than the cast one; both refer to the same
            // object, so the provider sees the same file name.
            metadataProvider.SetMetadata(offlineSource, metadata);
        }

        /// <summary>
        /// Gets the metadata from the given source. Actually delegates it to a corresponding source specific metadata provider.
        /// </summary>
        /// <param name="offlineSource">The source for which the metadata shall be retrieved</param>
        /// <returns>The metadata, wrapped by an <see cref="IOfflineSourceMetadata"/> interface, or null if metadata could not be retrieved</returns>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="offlineSource"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown, if <paramref name="offlineSource"/> is not of type <see cref="IFileBasedOfflineSource"/>
        ///  or does not hold a valid filename.</exception>
        /// <exception cref="InvalidOperationException">Thrown, if metadata could not be retrieved, because the given file extension is not
        ///  supported, i.e. no corresponding file extension provider has been registered.</exception>
        public IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            IFileBasedOfflineSource fileBasedOfflineSource = offlineSource as IFileBasedOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (string.IsNullOrWhiteSpace(fileBasedOfflineSource.FileName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // This may throw FileNotFoundException for a missing file, and it throws
            // ArgumentException when the file has no extension, because the storage rejects an
            // empty extension.
            IMetadataProvider provider = GetMetadataProvider(fileBasedOfflineSource);

            if (provider == null)
            {
                throw new InvalidOperationException(string.Format(ExceptionTexts.UnexpectedFileFormat,offlineSource));
            }

            // The provider may still return null, so callers must accept a null result even when a
            // provider was found.
            return provider.GetMetadata(fileBasedOfflineSource);
        }

        /// <summary>
        /// Gets the measurement start from the given source. Actually delegates it to a corresponding source specific metadata provider.
        /// </summary>
        /// <param name="offlineSource">The source for which the measurement start shall be retrieved</param>
        /// <returns>The measurement start time (in UTC format) or 
        ///  null if measurement start could not be retrieved</returns>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="offlineSource"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown, if <paramref name="offlineSource"/> is not of type <see cref="IFileBasedOfflineSource"/>
        ///  or does not hold a valid filename.</exception>
        /// <exception cref="InvalidOperationException">Thrown, if measurement start time could not be retrieved, because the given file extension is not
        ///  supported, i.e. no corresponding file extension provider has been registered.</exception>
        public DateTime? GetMeasurementStart(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            IFileBasedOfflineSource fileBasedOfflineSource = offlineSource as IFileBasedOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }
            
            if (string.IsNullOrWhiteSpace(fileBasedOfflineSource.FileName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => offlineSource));
            }

            DateTime? measurementStart;
            // Resolution is delegated to the Try variant, so a missing provider surfaces here as
            // InvalidOperationException. A provider that is found but yields no start also returns
            // false and is reported the same way.
            if (!TryGetMeasurementStart(offlineSource, out measurementStart))
            {
                throw new InvalidOperationException(string.Format(ExceptionTexts.UnexpectedFileFormat,offlineSource));
            }
            
            // This can still be null if a provider returns true with a null value; the shown
            // providers return false in that case.
            return measurementStart;
        }

        /// <summary>
        /// Tries to get the measurement start from the given source. Actually delegates it to a corresponding source specific metadata provider.
        /// </summary>
        /// <param name="offlineSource">The source for which the measurement start shall be retrieved</param>
        /// <param name="measurementStart">The measurement start time (in UTC format)</param>
        /// <returns>
        ///  <c>true</c> in case of success, <c>false</c> in case of failure.
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="offlineSource"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown, if <paramref name="offlineSource"/> is not of type <see cref="IFileBasedOfflineSource"/>
        /// or does not hold a valid filename.</exception>
        public bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementStart)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            IFileBasedOfflineSource fileBasedOfflineSource = offlineSource as IFileBasedOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }
            
            if (string.IsNullOrWhiteSpace(fileBasedOfflineSource.FileName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => offlineSource));
            }
            
            // The out value must be assigned before any return; null is the result whenever no
            // provider handles the file.
            measurementStart = null;

            var provider = GetMetadataProvider(fileBasedOfflineSource);
            if (provider == null)
            {
                // An unsupported format gives false instead of throwing, unlike the other public
                // methods. A missing file still throws from the provider lookup.
                return false;
            }

            // Only the first provider that recognizes the format is asked; later providers for the
            // same extension are never consulted, even if this one fails.
            return provider.TryGetMeasurementStart(fileBasedOfflineSource, out measurementStart);
        }

        /// <summary>
        /// Returns true, if the given source is contained within the metadata storage.
        /// </summary>
        /// <param name="offlineSource">Source to check</param>
        /// <returns>True, if the given source is contained within the metadata storage, false otherwise</returns>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="offlineSource"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown, if the given source is not of type <see cref="IFileBasedOfflineSource"/>
        /// or does not contain a valid filename</exception>
        public bool IsSourceOfExpectedFormat(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            IFileBasedOfflineSource fileBasedOfflineSource = offlineSource as IFileBasedOfflineSource;
            if (fileBasedOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                            GeneralUtil.GetMemberName(() => offlineSource));
            }


            if (string.IsNullOrWhiteSpace(fileBasedOfflineSource.FileName))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => offlineSource));
            }

            var metadataProviderList = GetMetadataProviderList(fileBasedOfflineSource);
            // Any is enough here because only existence matters, while GetMetadataProvider needs
            // the first match. An extension with no registrations yields an empty list and
            // therefore false.
            return metadataProviderList.Any(provider => provider.IsSourceOfExpectedFormat(fileBasedOfflineSource));
        }

        /// <summary>
        /// Cancel the metadata retrieval.
        /// </summary>
        public void CancelGetMetadata()
        {
            // Every registered provider is cancelled, not just one for a particular source,
            // because this aggregate does not track which provider is currently working.
            var metaDataProviderList = mMetadataProviderStorage.GetAllProviders().ToList();
            metaDataProviderList.ForEach(provider => provider.CancelGetMetadata());
        }

        /// <summary>
        /// Returns the list of providers for the given offline source.
        /// </summary>
        /// <param name="offlineSource">The reference offline source</param>
        /// <returns>The list of metadataproviders for the given offline source</returns>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="offlineSource"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown, if <paramref name="offlineSource"/> does not hold a valid filename.</exception>
        /// <exception cref="System.IO.FileNotFoundException">Thrown, if source does not exist on specified path.</exception>
        /// <exception cref="InvalidOperationException">Thrown, if no metadata provider could be found (i.e. the given file extension is not
        ///  supported, i.e. no corresponding file extension provider has been registered).</exception>
        private IEnumerable<IMetadataProvider> GetMetadataProviderList(IFileBasedOfflineSource offlineSource)
        {
            // The existence check comes first, so a missing file is reported as
            // FileNotFoundException even when its extension is also unsupported.
            if (!System.IO.File.Exists(offlineSource.FileName))
            {
                throw new System.IO.FileNotFoundException(string.Format(ExceptionTexts.InvalidPath, offlineSource));
            }

            // GetExtension returns the extension with its leading dot, or an empty string when
            // there is none. For example, "trace.MDF" gives ".MDF", which is trimmed to "MDF"; the
            // storage then lower-cases it to "mdf".
            string extension = System.IO.Path.GetExtension(offlineSource.FileName);
            if (!string.IsNullOrWhiteSpace(extension))
            {
                // The guard keeps Substring from running on an empty string. The empty extension
                // is still passed on, and the storage rejects it with ArgumentException.
                extension = extension.Substring(1);
            }

            return mMetadataProviderStorage.GetProviders(extension);
        }

        private IMetadataProvider GetMetadataProvider(IFileBasedOfflineSource offlineSource)
        {
            var providerList = GetMetadataProviderList(offlineSource);
            // Find a provider that recognizes the concrete file format.
            // Typically all providers for the same file extension must be evaluated to identify the right provider.
            return providerList.FirstOrDefault(provider => provider.IsSourceOfExpectedFormat(offlineSource));
        }
    }
}
