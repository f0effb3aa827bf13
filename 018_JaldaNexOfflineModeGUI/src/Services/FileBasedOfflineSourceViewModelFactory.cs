using System;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>
    /// Factory class to create view models for <see cref="IFileBasedOfflineSource"/> instances
    /// </summary>
    internal class FileBasedOfflineSourceViewModelFactory : IOfflineSourceViewModelFactory
    {
        /// <summary>
        /// Passed unchanged to every view model this factory creates.
        /// </summary>
        private readonly IGuiStrings mGuiStringReader;

        /// <summary>
        /// Create a new instance of <see cref="FileBasedOfflineSourceViewModelFactory"/>
        /// </summary>
        /// <param name="guiStringReader">The <see cref="IGuiStrings"/> implementation</param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="guiStringReader"/> is <c>null</c></exception>
        public FileBasedOfflineSourceViewModelFactory(IGuiStrings guiStringReader)
        {
            if (guiStringReader == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => guiStringReader));
            }

            mGuiStringReader = guiStringReader;
        }

        /// <summary>
        /// Creates a view model
        /// </summary>
        /// <exception cref="ArgumentNullException">Is thrown when passed parameter <paramref name="offlineSource"/> is <c>null</c></exception>
        /// <exception cref="ArgumentException">Is thrown when  parameter <paramref name="offlineSource"/> is not of type <see cref="IFileBasedOfflineSource"/></exception>
        public IOfflineSourceViewModel CreateOfflineSourceViewModel(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // Any source implementing the file-based interface is accepted, including more
            // specific kinds, so factory lookup order decides which factory handles such a source.
            var fileBasedSource = offlineSource as IFileBasedOfflineSource;
            if (fileBasedSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // A new view model is built on every call; no instance is cached or shared between
            // calls.
            return new FileBasedOfflineSourceViewModel(fileBasedSource, mGuiStringReader);
        }
    }
}
