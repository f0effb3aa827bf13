/*
 * Sends each offline source to one of two metadata gatherer services, depending on whether the
 * file type validator classifies its model as ASCII. No record is kept of which service got an
 * item, so removal calls go to both services. Failure events from both inner services are passed
 * on through this object's single MetadataGatheringFailed event. The inner event args are passed
 * on unchanged, but the sender becomes this object. Dispose detaches from the inner services but
 * does not call Dispose on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;


namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Serves to manage a collection for background processing of metadata.
    /// The items of the collection are instances of <see cref="IOfflineSourceViewModel"/>.
    ///
    /// The class receives instructions to process a certain item, dispatches it to one of its two internal services,
    /// which then process that item in the background and afterwards the item gets its results on the caller thread.
    /// </summary>
    internal class DispatchingMetadataGathererService : IMetadataGathererService<IOfflineSourceViewModel>, IDisposable
    {
        #region Private fields

        /// <summary>
        /// Set once by the constructor. For each item, mFileTypeValidator decides which of these
        /// two services receives it.
        /// </summary>
        private readonly IMetadataGathererService<IOfflineSourceViewModel> mAsciiMetadataGathererService;
        private readonly IMetadataGathererService<IOfflineSourceViewModel> mDefaultMetadataGathererService;
        private readonly IFileTypeValidator mFileTypeValidator;

        /// <summary>
        /// Set by Dispose and checked by the failure handler, so no failure is relayed once
        /// disposal has begun.
        /// </summary>
        private Boolean mIsDisposed = false;

        #endregion
        #region Constructors

        public DispatchingMetadataGathererService([NotNull] IMetadataGathererService<IOfflineSourceViewModel> defaultMetadataGathererService,
                                                  [NotNull] IMetadataGathererService<IOfflineSourceViewModel> asciiMetadataGathererService,
                                                  [NotNull] IFileTypeValidator fileTypeValidator)
        {
            // All null checks run before any field is assigned or any handler is attached, so a
            // constructor that throws leaves no subscription on the inner services.
            if (asciiMetadataGathererService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => asciiMetadataGathererService));
            }

            if (defaultMetadataGathererService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => defaultMetadataGathererService));
            }

            if (fileTypeValidator == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => fileTypeValidator));
            }

            this.mAsciiMetadataGathererService = asciiMetadataGathererService;
            this.mDefaultMetadataGathererService = defaultMetadataGathererService;
            this.mFileTypeValidator = fileTypeValidator;

            // Both services share one handler. If the same instance were passed for both
            // parameters, the handler would be attached twice and each failure relayed twice.
            this.mAsciiMetadataGathererService.MetadataGatheringFailed += this.MetadataGathererService_MetadataGatheringFailed;
            this.mDefaultMetadataGathererService.MetadataGatheringFailed += this.MetadataGathererService_MetadataGatheringFailed;
        }

        #endregion
        #region Public interface

        public void AddItem(IOfflineSourceViewModel offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // The model is what the validator inspects, so a source without one is rejected before
            // dispatching.
            if (offlineSource.Model == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource.Model));
            }

            // Any model the validator does not report as ASCII falls through to the default
            // service.
            if (this.mFileTypeValidator.IsAsciiFile(offlineSource.Model))
            {
                this.mAsciiMetadataGathererService.AddItem(offlineSource);
            }
            else
            {
                this.mDefaultMetadataGathererService.AddItem(offlineSource);
            }
        }

        public void RemoveItems(IEnumerable<IOfflineSourceViewModel> offlineSourcesToRemove)
        {
            if (offlineSourcesToRemove == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSourcesToRemove));
            }

            // We enumerate the passed collection as it might be an enumerable which regenerates its items when re-iterating it (e.g. a zip enumerable).
            IEnumerable<IOfflineSourceViewModel> offlineSourcesToRemoveEnumeratedCollection = offlineSourcesToRemove as IList<IOfflineSourceViewModel> ?? offlineSourcesToRemove.ToList();

            // Both services receive the same materialized collection, so a lazy sequence is not
            // enumerated twice and cannot yield different items to each service.
            this.mAsciiMetadataGathererService.RemoveItems(offlineSourcesToRemoveEnumeratedCollection);
            this.mDefaultMetadataGathererService.RemoveItems(offlineSourcesToRemoveEnumeratedCollection);
        }

        public void RemoveAllItems()
        {
            // Because no item-to-service mapping is kept, both queues are cleared.
            this.mAsciiMetadataGathererService.RemoveAllItems();
            this.mDefaultMetadataGathererService.RemoveAllItems();
        }

        #endregion
        #region EventHandler
        #region Private EventHandler

        private void MetadataGathererService_MetadataGatheringFailed(object sender, MetadataGatheringFailedEventArgs<IOfflineSourceViewModel> e)
        {
            // Guards against a failure that an inner service raises after Dispose has started but
            // before the handler has been detached.
            if (!this.mIsDisposed)
            {
                this.RaiseMetadataGatheringFailedEvent(e);
            }
        }

        #endregion
        #endregion
        #region EventManaging
        #region Public Event

        public event EventHandler<MetadataGatheringFailedEventArgs<IOfflineSourceViewModel>> MetadataGatheringFailed;

        #endregion
        #region Private Method

        private void RaiseMetadataGatheringFailedEvent(MetadataGatheringFailedEventArgs<IOfflineSourceViewModel> e)
        {
            // With no subscribers the failure is dropped silently.
            if (this.MetadataGatheringFailed != null)
            {
                this.MetadataGatheringFailed(this, e);
            }
        }

        #endregion
        #endregion
        #region IDisposable

        public void Dispose()
        {
            try
            {
                // A repeated Dispose returns here without touching the inner services.
                if (this.mIsDisposed)
                {
                    return;
                }

                // Detaching removes the delegates that let the inner services keep referencing and
                // calling this object.
                this.mAsciiMetadataGathererService.MetadataGatheringFailed -= this.MetadataGathererService_MetadataGatheringFailed;
                this.mDefaultMetadataGathererService.MetadataGatheringFailed -= this.MetadataGathererService_MetadataGatheringFailed;
            }
            finally
            {
                // Runs even if detaching throws, so a failed Dispose is not attempted again.
                this.mIsDisposed = true;
            }
        }

        #endregion
    }
}
