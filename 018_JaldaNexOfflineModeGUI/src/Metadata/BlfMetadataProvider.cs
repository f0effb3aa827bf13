/*
 * Recognises binary log files by a four-byte signature at the start of the file and builds their
 * metadata on top of the fallback binlog provider. GetMetadata checks the path and then checks the
 * signature through IsSourceOfExpectedFormat. It takes the metadata the base class produces and
 * adds the file format version read from the header and this provider's description as the format
 * name. The file is opened twice, once for the signature check and once for the version read, each
 * time read-only and disposed at once.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    internal class BlfMetadataProvider : FallbackBinlogMetadataProvider, IPathBasedMetadataProviderAccess
    {
        private const int ExpectedNumberOfBytedAtBeginningOfFile = 4;
        /// <summary>
        /// Each char is compared with the byte at the same position by numeric value, so only
        /// characters below 256 could ever match a file byte.
        /// </summary>
        private readonly char[] mExpectedFileBeginning;

        public BlfMetadataProvider(IBinLogService binLogService, string description = null)
            : base(binLogService, description)
        {
            mExpectedFileBeginning = new char[] { 'L', 'O', 'G', 'G' };
        }

        public override IOfflineSourceMetadata GetMetadata(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }
            if (string.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.FileNameNotSpecified), GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!IsSourceOfExpectedFormat(offlineSource))
            {
                throw new InvalidOperationException(ExceptionTexts.SpecifiedFileIsNotOfExpectedFormat);
            }

            // The base metadata is built first, so the version and format name set below are
            // written onto that object and replace whatever the base set for those two properties.
            IOfflineSourceMetadata result = base.GetMetadata(offlineSource);
            // If the header cannot be opened or read, FormatVersion keeps whatever the base
            // provider set and no exception is raised.
            ParseFileFormatVersion(offlineSource, result);
            result.FormatName = this.mDescription;
            return result;
        }

        public override bool IsSourceOfExpectedFormat(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (string.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(String.Format(ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (mExpectedFileBeginning.Length != ExpectedNumberOfBytedAtBeginningOfFile)
            {
                return false;
            }
            
            // Check if file starts with the binary log file signature
            try
            {
                // A missing file is rethrown unchanged; any other failure, such as a directory
                // path or denied access, is rethrown below as an IOException carrying the path.
                using (FileStream fs = System.IO.File.OpenRead(offlineSource))
                {
                    // Get Buffer
                    byte[] fileBeginning = new byte[mExpectedFileBeginning.Length];

                    fs.Read(fileBeginning, 0, fileBeginning.Length);

                    // Check if the buffered bytes equal the expected ones
                    if (mExpectedFileBeginning.Where((t, i) => fileBeginning[i] != t).Any())
                    {
                        return false;
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // leave these exceptions to the upper level - they should be visible for the ui
                throw;
            }
            catch (Exception e)
            {
                throw new IOException(string.Format(ExceptionTexts.CouldNotReadFromFile,offlineSource), e);
            }
            // Reached only when all four leading bytes matched the signature.
            return true;
        }

        public override DateTime? GetMeasurementStart(string path)
        {
            return base.GetMeasurementStart(path);
        }

        /// <summary>
        /// Reads the 32-bit value from the header and splits its decimal digits into a Version. Any
        /// failure to open or read is swallowed and leaves the metadata untouched.
        /// </summary>
        private void ParseFileFormatVersion(string filePath, IOfflineSourceMetadata completeMetadata)
        {
            if (completeMetadata == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => completeMetadata));
            }
            // BLF file version is stored in bytes 8 to 11 as a decimal number:
            // major * 1000000 + minor * 10000 + build * 100 + revision
            byte[] byteArray = new byte[ExpectedNumberOfBytedAtBeginningOfFile];
            try
            {
                using (FileStream fs = System.IO.File.OpenRead(filePath))
                {
                    //read bytes 8 to 11 by skipping the first 8 bytes
                    fs.Read(byteArray, 0, byteArray.Length);
                    // Each Read advances the stream position, so the buffer ends up holding only
                    // what the third read returned.
                    fs.Read(byteArray, 0, byteArray.Length);
                    fs.Read(byteArray, 0, byteArray.Length);
                }
            }
            catch
            {
                return;
            }
            
            // 16^2, 16^4 and 16^6 are 256, 65536 and 16777216, so byteArray[0] is the least
            // significant byte. Example: bytes 0D 70 1F 00 give 13 + 112*256 + 31*65536 = 2060301.
            var result = (long)(byteArray[3] * Math.Pow(16, 6) + byteArray[2] * Math.Pow(16, 4) + byteArray[1] * Math.Pow(16, 2) + byteArray[0]);

            // Continuing the example, 2060301 / 1000000 = 2, 60301 / 10000 = 6, 301 / 100 = 3 and
            // 2060301 % 100 = 1, giving version 2.6.3.1.
            completeMetadata.FormatVersion = new Version(
                (int) (result / 1000000),
                (int) ((result % 1000000) / 10000),
                (int) ((result % 10000) / 100),
                (int) ((result % 100)));
        }
    }
}
