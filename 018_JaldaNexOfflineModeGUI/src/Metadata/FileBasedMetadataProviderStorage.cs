using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    /// <summary>
    /// This class holds a dictionary of meta data providers, which work on file (e.g. Mdf) based offline sources
    /// </summary>
    internal class FileBasedMetadataProviderStorage: IFileBasedMetadataProviderStorage
    {
        /// <summary>
        /// The dictionary of metadata providers that contribute information
        /// about file based offline sources
        /// </summary>
        private readonly Dictionary<string, List<IMetadataProvider>> mMetadataProviderDict;

        /// <summary>
        /// Constructor of the <see cref="FileBasedMetadataProviderStorage"/>
        /// </summary>
        public FileBasedMetadataProviderStorage()
        {
            // Keys are stored lower-cased by invariant culture, so lookups ignore the case of the
            // extension. Each list keeps providers in the order they were added.
            mMetadataProviderDict = new Dictionary<string, List<IMetadataProvider>>();
        }

        /// <summary>
        /// Adds a metadata provider for a specified file extension (e.g. "mdf", "dlog" or the like) that is
        /// capable to handle metadata information for the corresponding offline sources.
        /// </summary>
        /// <param name="fileExtension">The file extension, that is to be handled by the <paramref name="provider"/></param>
        /// <param name="provider">The metadata provider that contributes information about file based offline sources</param>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="fileExtension"/> or <paramref name="provider"/> are null</exception>
        /// <exception cref="ArgumentException">Thrown, if <paramref name="fileExtension"/> is empty</exception>
        public void AddProvider(String fileExtension, IMetadataProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => provider));
            }

            if (fileExtension == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => fileExtension));
            }

            if (String.IsNullOrWhiteSpace(fileExtension))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.FileExtensionNotSpecified), GeneralUtil.GetMemberName(() => fileExtension));
            }

            // Extensions are normalized the same way in GetProviders; both sides must change
            // together, or else lookups will miss.
            string fileExt = fileExtension.ToLowerInvariant();

            if (mMetadataProviderDict.ContainsKey(fileExt))
            {
                // A duplicate registration of the same provider for the same extension is ignored,
                // so its format check is not run twice. The same provider may still be registered
                // under several extensions.
                if (!mMetadataProviderDict[fileExt].Contains(provider))
                {
                    mMetadataProviderDict[fileExt].Add(provider);
                }
            }
            else
            {
                mMetadataProviderDict.Add(fileExt, new List<IMetadataProvider> {provider});
            }
        }

        /// <summary>
        /// Gets all metadata providers, which are compatible to the given file extension.
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns>An enumerable list of <see cref="IMetadataProvider"/>s, or an empty list, if the given file extension is not supported</returns>
        /// <exception cref="ArgumentNullException">Thrown, if <paramref name="fileExtension"/> is null</exception>
        /// <exception cref="ArgumentException">Thrown, if <paramref name="fileExtension"/> is not specified</exception>
        public IEnumerable<IMetadataProvider> GetProviders(string fileExtension)
        {
            if (fileExtension == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => fileExtension));
            }

            if (String.IsNullOrWhiteSpace(fileExtension))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.FileExtensionNotSpecified), GeneralUtil.GetMemberName(() => fileExtension));
            }

            string fileExt = fileExtension.ToLowerInvariant();

            // An unknown extension yields an empty list, so callers can enumerate the result
            // without a null check.
            if (!mMetadataProviderDict.ContainsKey(fileExt))
            {
                // just return an empty list, i.e. do not return null
                return new List<IMetadataProvider>();
            }

            // The internal list itself is returned, not a copy; adding providers while a caller
            // enumerates it will break that enumeration.
            return mMetadataProviderDict[fileExt];
        }

        /// <summary>
        /// Gets all known metadata providers.
        /// </summary>
        /// <returns>An enumerable list of <see cref="IMetadataProvider"/>s, or an empty list, if there are no providers</returns>
        public IEnumerable<IMetadataProvider> GetAllProviders()
        {
            // A provider registered under several extensions appears once per extension, so it can
            // receive CancelGetMetadata more than once.
            var retVal = new List<IMetadataProvider>();

            // the keys hold the file extensions, the values hold the lists of registered metadata providers for the
            // respective file extension
            foreach (KeyValuePair<string, List<IMetadataProvider>> providerList in mMetadataProviderDict)
            {
                // add the collection of metadata providers of the current file extension
                retVal.AddRange(providerList.Value);
            }

            return retVal;
        }
    }
}
