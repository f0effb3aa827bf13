using System.IO;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// Implementation of the view model class for offline sources based on file lists.
    /// </summary>
    internal class FileBasedOfflineSourceViewModel : OfflineSourceViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileBasedOfflineSourceViewModel"/> class.
        /// </summary>
        /// <param name="offlineSourceModel">Model of the offline source.</param>
        public FileBasedOfflineSourceViewModel(IOfflineSource offlineSourceModel, IGuiStrings guiStringReader)
            : base(offlineSourceModel, guiStringReader)
        {
        }

        /// <summary>
        /// Gets the display value for the file title column of the list.
        /// </summary>
        public override string FileTitle => Path.GetFileName(Model.FullName) ?? string.Empty;

        /// <summary>
        /// Gets the short name of the offline source format.
        /// This value is used as translation key.
        /// </summary>
        public override string FormatShortName
        {
            get
            {
                // Blank names return an empty key, because Path.GetExtension returns null for a
                // null name.
                if (string.IsNullOrWhiteSpace(this.FileName))
                {
                    return string.Empty;
                }

                // Invariant lowercasing keeps the translation key independent of the user's
                // culture; "Trace.ASC" gives ".asc" with its dot, and a name without an extension
                // gives an empty key.
                return Path.GetExtension(this.FileName).ToLowerInvariant();
            }
        }
    }
}
