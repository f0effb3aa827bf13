/*
 * Chooses the view-model factory for an offline source and delegates creation to it. It first
 * looks up the source's exact runtime type in an injected dictionary, then the interfaces that
 * type implements. A source matching neither raises ArgumentException. The dictionary is kept by
 * reference, so entries the caller adds to it later also take part in lookups.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Serves to create <see cref="IOfflineSourceViewModel"/> object for <see cref="IOfflineSource"/> object.
    ///
    /// The factory determines which implementation of <see cref="IOfflineSourceViewModelFactory"/>
    /// shall be used for object creation and then delegates the creation to it.
    /// </summary>
    internal class OfflineSourceViewModelFactory : IOfflineSourceViewModelFactory
    {
        #region Private fields

        /// <summary>
        /// Keys may be concrete types or interface types. Each value is the factory used for
        /// sources of that key type.
        /// </summary>
        private readonly Dictionary<Type, IOfflineSourceViewModelFactory> mFactoryDictionary;

        #endregion
        #region Public interface
        public OfflineSourceViewModelFactory([NotNull] Dictionary<Type, IOfflineSourceViewModelFactory> factoryDictionary)
        {
            if (factoryDictionary == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => factoryDictionary));
            }

            // The caller's dictionary is stored itself, not copied.
            this.mFactoryDictionary = factoryDictionary;
        }

        public IOfflineSourceViewModel CreateOfflineSourceViewModel(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Resolution throws before any creation takes place, so an unsupported source never
            // reaches a concrete factory.
            var factory = this.GetFactory(offlineSource);
            return factory.CreateOfflineSourceViewModel(offlineSource);
        }

        #endregion
        #region Private methods

        private IOfflineSourceViewModelFactory GetFactory(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // An exact runtime-type key wins over any interface key. For example, a source whose
            // class is itself a key never reaches the interface search.
            Type factoryDictionaryKeyType = offlineSource.GetType();
            if (!this.mFactoryDictionary.ContainsKey(factoryDictionaryKeyType))
            {
                // GetInterfaces returns interfaces in no defined order. If two implemented
                // interfaces are both keys, which one is picked is not determined.
                var potentialTypesList = offlineSource.GetType().GetInterfaces();

                Boolean foundMatch = false;
                foreach (var potentialType in potentialTypesList)
                {
                    if (this.mFactoryDictionary.ContainsKey(potentialType))
                    {
                        factoryDictionaryKeyType = potentialType;
                        foundMatch = true;

                        // Exit loop as soon as first match is found.
                        break;
                    }
                }

                // The resource message is formatted with the source object itself, so its string
                // form appears in the text.
                if (!foundMatch)
                {
                    // No type match was found.
                    throw new ArgumentException(String.Format(JaldaNex.OfflineMode.GUI.Resources.ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                                                GeneralUtil.GetMemberName(() => offlineSource));
                }
            }

            // The key was just confirmed to be present, either directly or through the interface
            // search, so this indexer does not throw.
            return this.mFactoryDictionary[factoryDictionaryKeyType];
        }

        #endregion
    }
}
