/*
 * Supplies metadata for offline sources that are image sequences, recognised by their type alone
 * rather than by file content. The start and last time stamps come from the config proxy, which is
 * asked for the sequence's start and end given its directory and file name pattern. GetMetadata
 * and TryGetMeasurementStart each make their own proxy call. Writing metadata is not supported,
 * and cancellation does nothing.
 */
using System;
using System.Linq.Expressions;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    internal class ImageSequenceMetadataProvider : IMetadataProvider
    {
        private readonly IOfflineConfigProxy mProxy;
        /// <summary>
        /// Used as the FormatName of each metadata object this provider creates; may be null.
        /// </summary>
        private readonly string mDescription;

        public ImageSequenceMetadataProvider(IOfflineConfigProxy proxy, string description = null)
        {
            if (proxy == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => proxy));
            }

            mProxy = proxy;
            mDescription = description;
        }

        /// <summary>
        /// Always throws NotSupportedException; this provider cannot write metadata back.
        /// </summary>
        public void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata)
        {
            throw new NotSupportedException();
        }

        public IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // A source that does not implement IImageSequenceOfflineSource is rejected here with
            // an ArgumentException.
            var conv = offlineSource as IImageSequenceOfflineSource;
            if (conv == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource), GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!IsSourceOfExpectedFormat(offlineSource))
            {
                throw new InvalidOperationException(ExceptionTexts.SpecifiedFileIsNotOfExpectedFormat);
            }

            

            // A missing start/end result leaves the time stamps unset, as in TryGetMeasurementStart.
            var startEnd = mProxy.GetImageSequenceStartEnd(conv.DirectoryName, conv.Pattern);
            // FormatName is set even when the proxy returns no start and end.
            var result = new OfflineSourceMetadata()
            {
                FormatName = mDescription
            };
            if (startEnd != null)
            {
                // Item1 of the proxy's tuple is taken as the measurement start, and Item2 as the
                // last time stamp.
                result.MeasurementStart = startEnd.Item1;
                result.LastTimeStamp = startEnd.Item2;
            }

            return result;
        }

        public DateTime? GetMeasurementStart(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            var conv = offlineSource as IImageSequenceOfflineSource;
            if (conv == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource), GeneralUtil.GetMemberName(() => offlineSource));
            }

            DateTime? tmp;
            // The bool result is dropped, so a missing start and end simply yields null.
            TryGetMeasurementStart(conv, out tmp);
            return tmp;
        }

        public bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementStart)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            var conv = offlineSource as IImageSequenceOfflineSource;
            if (conv == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Assigned before the proxy call so the out parameter is null whenever false is
            // returned.
            measurementStart = null;
            var startEnd = mProxy.GetImageSequenceStartEnd(conv.DirectoryName, conv.Pattern);
            if (startEnd == null)
            {
                return false;
            }
            measurementStart = startEnd.Item1;
            return true;
        }

        public bool IsSourceOfExpectedFormat(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Only the type is checked; the directory and pattern are not inspected.
            return offlineSource is IImageSequenceOfflineSource;
        }

        public void CancelGetMetadata()
        {

        }
    }
}
