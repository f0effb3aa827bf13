/*
 * Gathers metadata for offline-source view models through the hooks of
 * MetadataGathererServiceBase. CheckIfItemValidOrThrow validates each item first.
 * GetMetadataOnBackgroundThread then asks the shared IMetadataProvider for a report.
 * ProcessMetadataOnCallerThread either stores that report on the view model or raises the failure
 * event. Cancellation goes to the same provider.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    [ExcludeFromCodeCoverage]
    internal class OfflineSourceMetadataGathererService
        : MetadataGathererServiceBase<IOfflineSourceViewModel, IOfflineSourceMetadata>
    {
        /// <summary>
        /// One provider serves the background query and cancellation alike; it is set once in the
        /// constructor and is never null afterwards.
        /// </summary>
        private readonly IMetadataProvider mMetadataProvider;

        public OfflineSourceMetadataGathererService(IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => metadataProvider));
            }
            mMetadataProvider = metadataProvider;
        }

        /// <summary>
        /// Rejects a null item or model, a file-based model whose FileName is null, empty or
        /// whitespace, and an image-sequence model with such a DirectoryName. A model implementing
        /// both interfaces must pass both checks.
        /// </summary>
        protected override void CheckIfItemValidOrThrow(IOfflineSourceViewModel item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => item));
            }
            if (item.Model == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => item.Model));
            }
            if ((item.Model is IFileBasedOfflineSource) &&
                string.IsNullOrWhiteSpace(((IFileBasedOfflineSource) item.Model).FileName))
            {
                throw new ArgumentException(ExceptionTexts.FileNameNotSpecified,
                                            GeneralUtil.GetMemberName(() => ((IFileBasedOfflineSource) item.Model).FileName));
            }
            if ((item.Model is IImageSequenceOfflineSource) &&
                string.IsNullOrWhiteSpace(((IImageSequenceOfflineSource) item.Model).DirectoryName))
            {
                throw new ArgumentException(ExceptionTexts.DirectoryNotSpecified,
                                            GeneralUtil.GetMemberName(() => ((IImageSequenceOfflineSource) item.Model).DirectoryName));
            }
        }

        /// <summary>
        /// Uses reference equality, so two distinct view models wrapping the same model are not
        /// duplicates.
        /// </summary>
        protected override bool AreItemsConsideredDuplicates(IOfflineSourceViewModel item1, IOfflineSourceViewModel item2)
        {
            return item1 == item2;
        }

        protected override IDataReport<IOfflineSourceMetadata> GetMetadataOnBackgroundThread(
            IOfflineSourceViewModel offlineSourceViewModel)
        {
            IDataReport<IOfflineSourceMetadata> dataReport;
            // A source in an unexpected format is never read. It yields a report flagged invalid
            // with null data instead of an exception, so it does not count as a gathering failure.
            if (mMetadataProvider.IsSourceOfExpectedFormat(offlineSourceViewModel.Model))
            {
                var metadata = mMetadataProvider.GetMetadata(offlineSourceViewModel.Model);
                const bool invalid = false;
                dataReport = new DataReport(invalid, metadata);
            }
            else
            {
                const IOfflineSourceMetadata data = null;
                const bool invalid = true;
                dataReport = new DataReport(invalid, data);
            }

            return dataReport;
        }

        protected override void ProcessMetadataOnCallerThread(
            BackgroundThreadResult<IOfflineSourceViewModel, IDataReport<IOfflineSourceMetadata>> result)
        {
            IOfflineSourceViewModel viewModel = result.Item;

            // This check comes before HasThrownException so that a result without an item still
            // raises the failure event, with a null item and whatever exception it carries.
            if (viewModel == null)
            {
                var e = new MetadataGatheringFailedEventArgs<IOfflineSourceViewModel>(null, result.Exception);
                RaiseMetadataGatheringFailedEvent(e);
                return;
            }

            if (result.HasThrownException)
            {
                var e = new MetadataGatheringFailedEventArgs<IOfflineSourceViewModel>(viewModel, result.Exception);
                RaiseMetadataGatheringFailedEvent(e);
                return;
            }

            // Reached only on success. Metadata ends up null exactly when IsInvalid is true, as
            // GetMetadataOnBackgroundThread builds the report.
            viewModel.Metadata = result.Result.Data;
            viewModel.IsInvalid = result.Result.IsInvalid;
        }

        protected override void CancelCurrentItemProcessing()
        {
            mMetadataProvider.CancelGetMetadata();
        }
    }
}
