/*
 * Builds a file-dialog filter string from the handler's supported formats. The string has one
 * entry for each extension, followed by one entry that covers every extension. It also reports the
 * number of entries, which is counted independently from the same format list.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class FileFormatsFilterService : IFileFormatsFilterService
    {
        private readonly IFileBasedOfflineSourceHandler mFileBasedOfflineSourceHandler;

        public FileFormatsFilterService(IFileBasedOfflineSourceHandler handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => handler));
            }

            mFileBasedOfflineSourceHandler = handler;
        }

        public string GetFileFormatsFilter()
        {
            return CreateFilterForFormats();
        }

        public int GetFileFormatsFilterCount()
        {
            // The count is one per extension plus one for the combined entry. For example, formats
            // with 2 and 1 extensions give 2 + 1 + 1 = 4.
            return mFileBasedOfflineSourceHandler
                .SupportedFormats
                .Sum(format => format.Extensions.Count()) + 1;
        }

        private string CreateFilterForFormats()
        {
            // An existing array is reused, and otherwise the formats are materialized once, so the
            // several passes below enumerate them only once.
            var formatsArray = mFileBasedOfflineSourceHandler.SupportedFormats as IFileFormatDescription[]
                               ?? mFileBasedOfflineSourceHandler.SupportedFormats.ToArray();

            if (!formatsArray.Any())
            {
                return string.Empty;
            }

            // Each extension becomes its own entry, with "*.ext" filled in twice, once as the
            // shown pattern and once as the filter. For example, extension "log" gives "*.log".
            var singleFiltersWithExtensions = formatsArray
                .SelectMany(format => format.Extensions, (format, extension)
                    => string.Format(Texts.LogFileChooserSingleFilterPattern, format.Description, "*." + extension, "*." + extension));
            var filters = string.Join("|", singleFiltersWithExtensions);

            var extensions = formatsArray
                .SelectMany(format => format.Extensions, (format, extension) => "*." + extension).ToArray();

            // Adding an entry representing all formats
            var allFormatsEntry = string.Join(";", extensions);
            // The display name joins with "; " for readability, while the filter itself uses ";".
            // For example, "*.a; *.b" is shown and "*.a;*.b" is applied.
            var entryName = string.Join("; ", extensions);
            var filterEntry = string.Format(Texts.LogFileChooserSingleFilterPattern, Texts.LogFileChooserAllLogFilesFormatsName, entryName, allFormatsEntry);

            // The combined entry is appended last, after the individual entries.
            return filters + "|" + filterEntry;
        }
    }
}
