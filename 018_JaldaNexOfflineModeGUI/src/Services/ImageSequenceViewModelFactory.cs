using System;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    /// <summary>Factory class to create view models for <see cref="IImageSequenceOfflineSource"/> instances</summary>
    internal class ImageSequenceViewModelFactory : IOfflineSourceViewModelFactory
    {
        /// <summary>
        /// Passed unchanged to every image-sequence view model this factory creates.
        /// </summary>
        private readonly IGuiStrings mGuiStrings;

        /// <summary>Create a new instance of <see cref="ImageSequenceViewModelFactory"/></summary>
        /// <param name="guiStrings">The <see cref="IGuiStrings"/> implementation</param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="guiStrings"/> is <c>null</c></exception>
        public ImageSequenceViewModelFactory(IGuiStrings guiStrings)
        {
            if (guiStrings == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => guiStrings));
            }

            mGuiStrings = guiStrings;
        }

        /// <summary>Creates a view model</summary>
        /// <exception cref="ArgumentNullException">Is thrown when passed parameter <paramref name="offlineSource"/> is <c>null</c></exception>
        /// <exception cref="ArgumentException">Is thrown when parameter <paramref name="offlineSource"/> is not of type <see cref="IImageSequenceOfflineSource"/></exception>
        public IOfflineSourceViewModel CreateOfflineSourceViewModel(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            var imageSequenceOfflineSource = offlineSource as IImageSequenceOfflineSource;
            if (imageSequenceOfflineSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource), GeneralUtil.GetMemberName(() => offlineSource));
            }

            // A new view model is built on every call; no instance is cached or shared between
            // calls.
            return new JaldaNex.OfflineMode.GUI.ViewModels.ImageSequenceViewModel(imageSequenceOfflineSource, mGuiStrings);
        }
    }
}
