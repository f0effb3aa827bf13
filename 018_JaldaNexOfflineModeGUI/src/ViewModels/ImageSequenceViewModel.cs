/*
 * Wraps an image sequence source for the source list, keeping its own typed reference so the title
 * can be built from the folder and the pattern.
 */
using System.IO;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// Shows an image sequence source (a folder of images named by a pattern).
    /// </summary>
    internal class ImageSequenceViewModel : OfflineSourceViewModel
    {
        public ImageSequenceViewModel(IImageSequenceOfflineSource offlineSourceModel, IGuiStrings guiStringReader)
            : base(offlineSourceModel, guiStringReader)
        {
            mImageSequence = offlineSourceModel;
        }

        public override string FileTitle
        {
            // Trailing separators are trimmed because GetFileName returns an empty string for a
            // path ending in one; so a folder "C:\imgs\" with pattern "a*.png" gives
            // "imgs\a*.png".
            get { return Path.Combine(Path.GetFileName(mImageSequence.DirectoryName.TrimEnd('\\', '/')) ?? string.Empty, mImageSequence.Pattern ?? string.Empty); }
        }

        private readonly IImageSequenceOfflineSource mImageSequence;
    }
}
