using System;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    /// <summary>
    /// This class provides the metadata of ASCII offline source files (.asc).
    /// </summary>
    /// <remarks>
    /// After every use of an instance of this class, "<see cref="CancelGetMetadata"/>" should be called.
    /// This class is not meant to be used in a multithreading environment (i.e. parallel access to instances are not possible).
    /// </remarks>
    internal class AsciiMetadataProvider : IMetadataProvider, IDisposable
    {
        private const int MinSplittingInfoLineItemsCount = 6;
        private const string DateToken = "date";

        private readonly IOfflineConfigProxy mProxy;
        private bool mDisposed;
        private readonly string mFormatDescription;

        /// <summary>
        /// Creates a new instance of <see cref="AsciiMetadataProvider"/> class.
        /// </summary>
        /// <param name="proxy">
        /// A proxy to the canoe. This proxy will be used to fetch
        /// additional information about the offline source.
        /// </param>
        /// <param name="description">
        /// A description that explains what offline source
        /// file format (such as ASCII) this instance represents.
        /// </param>
        public AsciiMetadataProvider(IOfflineConfigProxy proxy, string description = null)
        {
            if (proxy == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => proxy));
            }

            mProxy = proxy;
            // A null description becomes empty, so FormatName is never null.
            mFormatDescription = description ?? string.Empty;
        }

        /// <summary>
        /// Provides an offline source's metadata and sets it.
        /// </summary>
        /// <param name="offlineSource">
        /// The offline source whose metadata should be provided.
        /// <paramref name="offlineSource"/> must be an offline feeder with a usable offline data file.
        /// </param>
        /// <remarks>
        /// DON'T USE!
        /// Only here to satisfy interface.
        /// </remarks>
        public void SetMetadata(IOfflineSource offlineSource, IOfflineSourceMetadata metadata)
        {
            // Metadata is only produced through GetMetadata; this interface member always throws.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Provides an offline source's metadata.
        /// </summary>
        /// <param name="offlineSource">
        /// The offline source whose metadata should be provided.
        /// <paramref name="offlineSource"/> must be an offline feeder with a usable offline data file.
        /// </param>
        /// <returns>
        /// The <paramref name="offlineSource"/>'s metadata.
        /// </returns>
        public IOfflineSourceMetadata GetMetadata(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!(offlineSource is IFileBasedOfflineSource))
            {
                throw new ArgumentException(string.Format(
                        ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                        GeneralUtil.GetMemberName(() => offlineSource));
            }

            return GetMetadata(((IFileBasedOfflineSource)offlineSource).FileName);
        }

        /// <summary>
        /// This method gets info about the first measurement start of an offline source.
        /// </summary>
        /// <param name="offlineSource">The offline source.</param>
        /// <returns>First measurement start. If n/a, <value>null</value> will be returned.</returns>
        public DateTime? GetMeasurementStart(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!(offlineSource is IFileBasedOfflineSource))
            {
                throw new ArgumentException(string.Format(
                        ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                        GeneralUtil.GetMemberName(() => offlineSource));
            }

            DateTime? result;
            // The bool result is ignored; on failure result is null, which is the documented n/a
            // value. Unlike the private overload, MinValue is passed through here.
            TryGetMeasurementStart(offlineSource, out result);

            return result;
        }

        /// <summary>
        /// This method tries to get info about the first measurement start of an offline source.
        /// </summary>
        /// <param name="offlineSource">The offline source.</param>
        /// <param name="measurementStart">First measurement start.</param>
        /// <returns>Is <value>true</value> if value is valid.</returns>
        public bool TryGetMeasurementStart(IOfflineSource offlineSource, out DateTime? measurementStart)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!(offlineSource is IFileBasedOfflineSource))
            {
                throw new ArgumentException(string.Format(
                        ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                        GeneralUtil.GetMemberName(() => offlineSource));
            }

            measurementStart = null;

            DateTime result;
            if (!mProxy.TryGetAsciiLogFileMeasurementStart(
                                ((IFileBasedOfflineSource)offlineSource).FileName,
                                out result))
            {
                return false;
            }
            measurementStart = result;

            return true;
        }


        /// <summary>
        /// Returns the metadata of the specified offlineSource.
        /// </summary>
        /// <param name="offlineSource">The offline source file.</param>
        /// <returns>The complete metadata...</returns>
        private IOfflineSourceMetadata GetMetadata(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (string.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.StringCannotBeEmpty),
                    GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!IsFileOfExpectedFormat(offlineSource))
            {
                throw new InvalidOperationException(ExceptionTexts.SpecifiedFileIsNotOfExpectedFormat);
            }

            // Any pending last-timestamp query on the proxy is cancelled before a new one starts;
            // a failed cancellation throws and no metadata is returned.
            CancelGetMetadata();

            IOfflineSourceMetadata completeMetadata = new OfflineSourceMetadata
            {
                MeasurementStart = GetMeasurementStart(offlineSource),
                FileSize = new FileInfo(offlineSource).Length,
                FormatName = mFormatDescription
            };

            // This must run before GetLastTimeStamp, which relies on MeasurementStart having been
            // set in the initializer.
            ParseInformationFromFile(offlineSource, completeMetadata);
                // After this call the version information and the file splitting information (if available) are initialized

            GetLastTimeStamp(offlineSource, completeMetadata);

            return completeMetadata;
        }

        /// <summary>
        /// Checks if the specified offline <paramref name="offlineSource"/> is a Vector offline data file.
        /// </summary>
        public bool IsSourceOfExpectedFormat(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (!(offlineSource is IFileBasedOfflineSource))
            {
                // A source that is not file based is reported as "not this format" instead of
                // throwing, unlike the other public methods.
                return false;
            };

            return IsFileOfExpectedFormat(((IFileBasedOfflineSource)offlineSource).FileName);
        }

        /// <summary>
        /// Checks if the specified <paramref name="offlineSource"/> is a Vector offline data file.
        /// </summary>
        /// <param name="offlineSource">The offline data file.</param>
        /// <returns>True if the specified <paramref name="offlineSource"/> is in the expected file format. False otherwise.</returns>
        private bool IsFileOfExpectedFormat(string offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            if (string.IsNullOrWhiteSpace(offlineSource))
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.StringCannotBeEmpty),
                    GeneralUtil.GetMemberName(() => offlineSource));
            }

            const string fileExtension = ".asc";
            if (!string.Equals(fileExtension, Path.GetExtension(offlineSource), StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            string firstLine;

            try
            {
                using (var sr = new StreamReader(offlineSource))
                {
                    firstLine = sr.ReadLine();

                    if (string.IsNullOrEmpty(firstLine))
                    {
                        return false;
                    }
                }
            }
            catch (FileNotFoundException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new IOException(string.Format(ExceptionTexts.CouldNotReadFromFile, offlineSource), exc);
            }

            // The ordinal-free StartsWith uses the current culture and is case-sensitive, so a
            // header starting with "Date" is rejected.
            if (!firstLine.StartsWith(DateToken))
            {
                return false;
            }

            DateTime firstTimeStamp;
            // The extension and first-line checks come first, so the proxy is only asked about
            // files that already look right.
            return mProxy.TryGetAsciiLogFileMeasurementStart(offlineSource, out firstTimeStamp);
        }

        /// <summary>
        /// Cancels the operation of getting metadata.
        /// </summary>
        public void CancelGetMetadata()
        {
            var cancellationWasSuccessful = mProxy.CancelGetLastTimestamp();
            if (!cancellationWasSuccessful)
            {
                throw new InvalidOperationException(ExceptionTexts.CancelOperationFailed);
            }
        }

        #region "private functions"
        private DateTime? GetMeasurementStart(string filePath)
        {
            DateTime result;

            if (! mProxy.TryGetAsciiLogFileMeasurementStart(filePath, out result)
                ||
                result == DateTime.MinValue)
            {
                // If this is an empty AscII log file, return null.
                return null;
            }
            return result;
        }

        private void GetLastTimeStamp(string filePath, IOfflineSourceMetadata completeMetadata)
        {
            // If the start of the file wasn't available (e.g. no date information),
            // there is no purpose in trying to obtain the last time stamp.
            if (completeMetadata.MeasurementStart == null)
            {
                return;
            }

            long timestamp;
            var retVal = mProxy.GetLastTimestamp(filePath, out timestamp);

            if (!retVal)
            {
                return;

            }

            // This is a workaround until we make the offline timestamps as TimeSpans instead of single 
            // ticks uint64!
            var firstTimeStamp = completeMetadata.MeasurementStart.Value.Ticks;
            // Dividing by 100 treats the proxy's last timestamp as 100 times finer than DateTime
            // ticks (100 ns), so it is taken as nanoseconds: 1,500,000,000 becomes 15,000,000
            // ticks, i.e. 1.5 s added to the measurement start.
            var lastTimeStampWorkAround = timestamp / 100;

            // The proxy's last timestamp is taken as relative to the measurement start, so the two
            // tick counts are added; a sum beyond DateTime.MaxValue.Ticks throws
            // ArgumentOutOfRangeException.
            completeMetadata.LastTimeStamp = new DateTime(firstTimeStamp + lastTimeStampWorkAround);
        }

        /// <summary>
        /// Parses specific information such as "date", "version", "splitting" from the provided file and sets the outgoing <paramref name="metadata"/> accordingly.
        /// </summary>
        /// <param name="filePath">The file's path from which the information should be parsed.</param>
        /// <param name="metadata">This will be set according to the information found in the file.</param>
        private static void ParseInformationFromFile(string filePath, IOfflineSourceMetadata metadata)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => filePath));
            }

            string versionString = string.Empty;
            string splittingInfoString = string.Empty;

            using (TextReader textReader = new StreamReader(File.OpenRead(filePath)))
            {
                var currentLine = string.Empty;

                // We need to find "//" because before that comes the date needed by the skip command
                do
                {
                    currentLine = textReader.ReadLine();
                }
                while ((currentLine != null) && (!currentLine.Trim().StartsWith("//")));

                if (currentLine == null)
                {
                    return;
                }

                currentLine = currentLine.Trim();
                // Only the contiguous block of "//" lines after the first one is read; the scan
                // stops at the first line that is not a comment, so later headers are ignored.
                while ((currentLine != null) && currentLine.Trim().StartsWith("//"))
                {
                    if (currentLine.Contains("version"))
                    {
                        // The text after the last "version" is kept. A trailing space is left in
                        // place because Trim runs before Substring, and the index is taken from
                        // the same trimmed line.
                        var trimmedLine = currentLine.Trim();
                        versionString = trimmedLine.Substring(trimmedLine.LastIndexOf("version", StringComparison.InvariantCulture) + "version".Length);
                    }

                    if (currentLine.Contains("previous log file:"))
                    {
                        // If several lines match, the last one wins.
                        splittingInfoString = currentLine;
                    }
                    
                    currentLine = textReader.ReadLine();
                }
            }

            var parsedASCFileVersionInformation = GetVersionInformation(versionString);

            metadata.FileSplittingInfo = GetSplittingInformation(filePath,
                splittingInfoString);
            metadata.FormatVersion = parsedASCFileVersionInformation;
            metadata.CreatorApplicationVersion = parsedASCFileVersionInformation;
            // FormatVersion and CreatorApplicationVersion deliberately share the same parsed
            // value.
            metadata.CreatorApplicationId = CreatorApplicationId.Canoe; 
            // It is currently not known whether this asc file was created by CANview.
            // Since we don't know, we assume it was CANoe.
            // In that case, the file splitting information of this asc file won't work!
        }

        /// <summary>
        /// Gets the file splitting information of the data file information from the provided splitting information string.
        /// </summary>
        /// <param name="filePath">The file path to the offline data file whose <paramref name="splittingInfoString"/> should be investigated.</param>
        /// <param name="splittingInfoString">The splitting information string of an offline data file.</param>
        /// <returns>The <see cref="SplittingInfo"/> that was originally provided with the splitting information of the data file.</returns>
        private static SplittingInfo GetSplittingInformation(string filePath, string splittingInfoString)
        {
            string filteringSeriesName = string.Empty;
            string dataFieldName = Path.GetFileNameWithoutExtension(filePath);
            if (string.IsNullOrEmpty(splittingInfoString))
            {
                // A file without splitting information reports -1 as the next file's timestamp and
                // 0 as its size, which is not the null that a split file with no readable
                // predecessor gets.
                return new SplittingInfo(dataFieldName, filteringSeriesName, -1L, 0L);
            }
            var splittingInfoItems = splittingInfoString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (splittingInfoItems.Length < MinSplittingInfoLineItemsCount)
            {
                return new SplittingInfo(dataFieldName, filteringSeriesName, -1L, 0L);
            }

            // The second token is read as seconds with invariant culture, so "12.5" becomes
            // 12,500,000; a non-numeric token throws FormatException and aborts the whole metadata
            // query.
            var timestampOfNextFile = Convert.ToInt64((double.Parse(splittingInfoItems[1], CultureInfo.InvariantCulture.NumberFormat)) * 1e6);

            int? maximumFileSize = null;
            // The sixth token is taken as the previous file's name, which is why lines with fewer
            // than MinSplittingInfoLineItemsCount tokens are rejected above. A name containing
            // spaces is cut at the first space.
            string previousDataFileName = splittingInfoItems[5];
            // maximumFileSize starts as null and stays null unless the chain reaches an existing
            // previous file; each file read along the chain raises it, so a chain of three files
            // yields 3.
            dataFieldName = GetFirstFileName(filePath, previousDataFileName, ref maximumFileSize);

            return new SplittingInfo(dataFieldName, filteringSeriesName, timestampOfNextFile, maximumFileSize.HasValue
                ? maximumFileSize.Value
                : (long?)null);
        }

        private static Version GetVersionInformation(string versionString)
        {
            var result = new Version(0, 0, 0);
            if (!string.IsNullOrEmpty(versionString))
            {
                // Only the number is read: a version followed by a build label, for example
                // "11.0.1 SP2", gives 11.0.1.
                result = Version.Parse(versionString.Trim().Split(' ')[0]);
            }

            return result;
        }

        /// <summary>
        /// Determines the first file name from the information given in an offline data file.
        /// </summary>
        /// <param name="filePath">The original file path to the offline data file that was selected for reading.</param>
        /// <param name="previousFile">The previous file name from the offline data file.</param>
        /// <param name="indexField">A variable that is updated with a currently opened offline data file container.</param>
        /// <returns>The file path to teh location where the data of the requested offline data file can actually be obtained.</returns>
        private static string GetFirstFileName(string filePath, string previousFile, ref int? indexField)
        {
            var currentFileName = Path.GetFileNameWithoutExtension(filePath);
            if (string.IsNullOrEmpty(filePath))
            {
                return currentFileName;
            }

            if (string.IsNullOrEmpty(previousFile))
            {
                return currentFileName;
            }

            // Compares the bare file name with the header entry using ordinal, case-sensitive
            // equality, so only an exact textual self-reference is caught.
            if (Path.GetFileName(filePath) == previousFile)
            {
                // avoid recursion if file refers to itself
                return currentFileName;
            }

            var directoryName = Path.GetDirectoryName(filePath);
            // Without a directory the previous file cannot be located, so the current file is
            // treated as the first one.
            if (string.IsNullOrEmpty(directoryName))
            {
                return currentFileName;
            }
            var previousFilePath = Path.Combine(directoryName, previousFile);
            if (!File.Exists(previousFilePath))
            {
                return currentFileName;
            }

            // default value
            indexField = indexField ?? 1;
            var previousFilePreviousFile = string.Empty;

            using (TextReader textReader = new StreamReader(File.OpenRead(previousFilePath)))
            {
                var currentLine = string.Empty;

                // We need to find "//" because before that comes the date needed by the skip command
                do
                {
                    currentLine = textReader.ReadLine();
                }
                while ((currentLine != null) && (!currentLine.Trim().StartsWith("//")));

                if (currentLine == null)
                {
                    return currentFileName;
                }

                currentLine = currentLine.Trim();
                while ((currentLine != null) && currentLine.Trim().StartsWith("//"))
                {
                    if (currentLine.Contains("previous log file:"))
                    {
                        previousFilePreviousFile = currentLine;
                        break;
                    }

                    currentLine = textReader.ReadLine();
                }
            }

            if (string.IsNullOrEmpty(previousFilePreviousFile))
            {
                // The previous file exists but names no predecessor of its own, so it is the first
                // file of the chain.
                return Path.GetFileNameWithoutExtension(previousFile);
            }

            // Unlike GetSplittingInformation, the token count is not checked here, so a "previous
            // log file:" line with fewer than six tokens throws IndexOutOfRangeException.
            var splittingInfoItems = previousFilePreviousFile.Split(new[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries);

            indexField = indexField + 1;

            // Recurses with the previous file as the new starting point, so the result is the name
            // of the oldest reachable file. The self-reference check above only catches a file
            // naming itself; two files naming each other recurse until the stack overflows.
            currentFileName = GetFirstFileName(previousFilePath, splittingInfoItems[5], ref indexField);

            return currentFileName;
        }

        #endregion

        #region IDisposable members
        /// <summary>
        /// Dispose of unmanaged object.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (!mDisposed)
                {
                    // Disposing cancels any pending proxy work once; if the cancellation throws,
                    // the instance is still marked disposed so a second Dispose does not retry it.
                    CancelGetMetadata();
                }
            }
            finally
            {
                mDisposed = true;
            }
        }
        #endregion
    }
}
