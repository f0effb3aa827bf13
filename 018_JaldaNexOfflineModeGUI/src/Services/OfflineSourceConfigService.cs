#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

#endregion

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// A service for manipulate the offline source lists in the view model.
    /// </summary>
    internal class OfflineSourceConfigService : IOfflineSourceConfigService
    {
        #region - Constructors -

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="notifyConfigurationModifiedDelegate"/> is null.
        /// </exception>
        public OfflineSourceConfigService(Action notifyConfigurationModifiedDelegate)
        {
            // The delegate is called after every change below, so a null here would only fail
            // later at the first add or remove; rejecting it now keeps the failure at
            // construction.
            if (notifyConfigurationModifiedDelegate == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => notifyConfigurationModifiedDelegate));
            }

            mNotifyConfigurationModifiedDelegate = notifyConfigurationModifiedDelegate;
        }

        #endregion

        #region - Interface JaldaNex.OfflineMode.GUI.Services.Interfaces.IOfflineSourceConfigService -

        /// <summary>
        /// Add a collection of offline source file(s) to a offline source group.
        /// </summary>
        /// <param name="offlineConfigGroup">
        /// The destination offline source group.
        /// </param>
        /// <param name="offlineSources">
        /// The collection of offline sources.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="offlineSources"/> or <paramref name="offlineConfigGroup"/> is null.
        /// </exception>
        public void AddOfflineSources(IOfflineSourceGroup offlineConfigGroup,
            IEnumerable<IOfflineSource> offlineSources)
        {
            #region Check incoming variables

            if (offlineSources == null)
            {
                // Arguments are checked before anything is added, so a null group never leaves a
                // partial insertion behind.
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineSources));   
            }

            if (offlineConfigGroup == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineConfigGroup));           
            }

            #endregion

            // Add all source files.
            foreach (IOfflineSource aFile in offlineSources)
            {
                // Each file goes through the single-item path, so duplicates are filtered per file
                // and the modified notification fires once per file, including for files that were
                // skipped as duplicates.
                AddOfflineSource(offlineConfigGroup, aFile);
            }
        }

        /// <summary>
        /// Adds an offline source to a specific offline source group.
        /// </summary>
        /// <remarks>
        /// If an offline source with the same file name it's not added.
        /// </remarks>
        /// <param name="offlineConfigGroup">
        /// The destination offline source group.
        /// </param>
        /// <param name="offlineSource">
        /// The file to add.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="offlineSource"/> or <paramref name="offlineConfigGroup"/> is null.
        /// </exception>
        public void AddOfflineSource(IOfflineSourceGroup offlineConfigGroup, 
            IOfflineSource offlineSource)
        {
            #region Check incoming variables

            // Both arguments must be checked before the duplicate lookup, which dereferences the
            // group's sources and the new source's FullName.
            if (offlineSource == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineSource));   
            }

            if (offlineConfigGroup == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineConfigGroup));           
            }

            #endregion

            // Add this file to the offline source list only if it was never added before.
            if (DoesOfflineSourceWithFullnameAlreadyExist(offlineConfigGroup, offlineSource) == false)
            {
                // Duplicates are matched by full name only, ignoring surrounding whitespace and
                // case; two different source objects for the same path therefore never both appear
                // in one group.
                offlineConfigGroup.Add(offlineSource);
            }

            // The notification fires even when the source was a duplicate and nothing was added,
            // so listeners may see a modification with unchanged content.
            mNotifyConfigurationModifiedDelegate();
        }

        /// <summary>
        /// Removes an offline source config from an offline source group.
        /// </summary>
        /// <param name="offlineConfigGroup">
        /// The destination offline source group.
        /// </param>
        /// <param name="offlineSource">
        /// The source to remove.
        /// </param>
        /// <returns>
        /// TRUE if the offline source is successfully removed; otherwise, false. This method also 
        /// returns false if the offline source was not found.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="offlineSource"/> or <paramref name="offlineConfigGroup"/> is null.
        /// </exception>
        public bool RemoveOfflineSource(IOfflineSourceGroup offlineConfigGroup, 
            IOfflineSource offlineSource)
        {
            #region Check incoming variables

            if (offlineConfigGroup == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineConfigGroup));           
            }

            if (offlineSource == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineSource));   
            }

            #endregion

            // Removal uses the group's own equality, not the trimmed full-name comparison used
            // when adding.
            bool res = offlineConfigGroup.Remove(offlineSource);

            if (res == true)
            {
                // Listeners are told only when something was actually removed, unlike the add
                // path.
                mNotifyConfigurationModifiedDelegate();
            }

            return res;
        }

        /// <summary>
        /// Removes a collection of offline sources offline source group.
        /// </summary>
        /// <param name="offlineConfigGroup">
        /// The destination offline source group.
        /// </param>
        /// <param name="offlineSources">
        /// The collection of offline sources to remove.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="offlineConfigGroup"/> or <paramref name="offlineSources"/> is null.
        /// </exception>
        public void RemoveOfflineSources(IOfflineSourceGroup offlineConfigGroup, 
            IEnumerable<IOfflineSource> offlineSources)
        {
            #region Check incoming variables

            if (offlineConfigGroup == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineConfigGroup));           
            }

            if (offlineSources == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineSources));   
            }

            #endregion

            // Update the view-model properties.
            List<IOfflineSource> sourcesToRemove = offlineSources.ToList();
            // Stays false when the collection is empty or none of its items were in the group, so
            // no notification is raised then.
            bool notifyChange = false;

            // Remove all source files.
            foreach (IOfflineSource aFile in sourcesToRemove)
            {
                // The Remove call comes first so that it runs for every item; with notifyChange
                // first, short-circuiting would skip all removals after the first success.
                notifyChange = offlineConfigGroup.Remove(aFile) || notifyChange;
            }

            if (notifyChange == true)
            {
                mNotifyConfigurationModifiedDelegate();
            }
        }

        /// <summary>
        /// Removes a collection of offline sources offline source group.
        /// </summary>
        /// <param name="offlineConfigGroup">
        /// The destination offline source group.
        /// </param>
        /// <param name="predicate">
        /// The predicate to find sources for removal.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="offlineConfigGroup"/> or 
        /// <paramref name="predicate"/> is null.
        /// </exception>
        public void RemoveOfflineSources(IOfflineSourceGroup offlineConfigGroup,
            Func<IOfflineSource, bool> predicate)
        {
            #region - Check incoming arguments -

            if (offlineConfigGroup == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => offlineConfigGroup));
            }

            if (predicate == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => predicate));
            }

            #endregion

            // Update the view-model properties.
            List<IOfflineSource> sources = offlineConfigGroup.OfflineSources.ToList();
            // The group's sources are copied to a list first because removing from the group while
            // iterating its live collection would invalidate the enumeration.
            bool notifyChange = false;

            foreach (IOfflineSource source in sources)
            {
                if (predicate(source) == true)
                {
                    // Remove is evaluated before the flag for the same reason as above: every
                    // matching source must be removed, not just the first.
                    notifyChange = offlineConfigGroup.Remove(source) || notifyChange;
                }
            }

            if (notifyChange == true)
            {
                mNotifyConfigurationModifiedDelegate();
            }
        }

        #endregion

        #region - Helpers -

        /// <summary>
        /// Queries if the offline source already exists in the offline source config list, by
        /// checking the full name of the offline source files.
        /// </summary>
        /// <param name="offlineConfigGroup">
        /// The destination offline source group.
        /// </param>
        /// <param name="offlineSource">
        /// The offline source to verify.
        /// </param>
        /// <returns>
        /// TRUE when there is a match in the offline sources list to the specified offline source;
        /// otherwise, FALSE.
        /// </returns>
        private static bool DoesOfflineSourceWithFullnameAlreadyExist(
            IOfflineSourceGroup offlineConfigGroup, IOfflineSource offlineSource)
        {
            // Trim and the invariant ignore-case comparison make "C:\Log.asc" and " c:\log.asc "
            // count as the same file; a null FullName on either side throws here.
            return offlineConfigGroup.OfflineSources.Any(
                aFile => string.Equals(
                    aFile.FullName.Trim(), offlineSource.FullName.Trim(),
                    StringComparison.InvariantCultureIgnoreCase));
        }

        #endregion

        #region - Fields -
        
        /// <summary>
        /// A delegate to notify about a new configuration.
        /// </summary>
        readonly Action mNotifyConfigurationModifiedDelegate;
        
        #endregion

    }
}
