/*
 * Turns an offline source into its view model, but only for sources of the unknown kind. The
 * string reader given at construction is shared by every view model this factory builds. A null
 * argument fails with ArgumentNullException, and a source of any other kind fails with
 * ArgumentException.
 */
using System;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class UnknownOfflineSourceViewModelFactory : IOfflineSourceViewModelFactory
    {
        private readonly IGuiStrings mGuiStringReader;

        public UnknownOfflineSourceViewModelFactory(IGuiStrings guiStringReader)
        {
            if (guiStringReader == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => guiStringReader));
            }

            mGuiStringReader = guiStringReader;
        }

        public IOfflineSourceViewModel CreateOfflineSourceViewModel(IOfflineSource offlineSource)
        {
            if (offlineSource == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSource));
            }

            // The check tests the runtime type, so a source passes whenever it implements
            // IUnknownOfflineSource, even if it also implements other source interfaces.
            if (!(offlineSource is IUnknownOfflineSource))
            {
                // The rejected source is formatted into the message so the error names the object
                // that did not fit.
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource),
                    GeneralUtil.GetMemberName(() => offlineSource));
            }

            return new OfflineSourceViewModel(offlineSource, mGuiStringReader);
        }
    }
}
