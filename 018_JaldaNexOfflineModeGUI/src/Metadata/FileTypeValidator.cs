/*
 * Answers whether an offline source is an ASCII, BLF or MDF4 log by asking the matching metadata
 * provider, and turns I/O failures into a plain false.
 */
using System;
using System.IO;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    class FileTypeValidator : IFileTypeValidator
    {
        private readonly IMetadataProvider mAsciiMetadataProvider;
        private readonly IMetadataProvider mBlfMetadataProvider;
        private readonly IMetadataProvider mMdf4MetadataProvider;

        /// <summary>
        /// The ASCII and BLF providers are required; the MDF4 provider may be null, in which case
        /// IsMdfFile always returns false.
        /// </summary>
        public FileTypeValidator(IMetadataProvider asciiMetadataProvider, IMetadataProvider blfMetadataProvider, IMetadataProvider mdf4MetadataProvider)
        {
            if (asciiMetadataProvider == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => asciiMetadataProvider));
            }
            if (blfMetadataProvider == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => blfMetadataProvider));
            }
            mAsciiMetadataProvider = asciiMetadataProvider;
            mBlfMetadataProvider = blfMetadataProvider;
            mMdf4MetadataProvider = mdf4MetadataProvider;
        }

        public bool IsAsciiFile(IOfflineSource source)
        {
            try
            {
                // The null check short-circuits before the provider is called, and all three
                // methods follow this pattern. Only IOException and its subclasses, such as
                // FileNotFoundException, are caught; argument exceptions from the provider still
                // reach the caller.
                return mAsciiMetadataProvider != null && mAsciiMetadataProvider.IsSourceOfExpectedFormat(source);
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }

        public bool IsBlfFile(IOfflineSource source)
        {
            try
            {
                return mBlfMetadataProvider != null && mBlfMetadataProvider.IsSourceOfExpectedFormat(source);
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }

        public bool IsMdfFile(IOfflineSource source)
        {
            try
            {
                return mMdf4MetadataProvider != null && mMdf4MetadataProvider.IsSourceOfExpectedFormat(source);
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }
    }
}
