/*
 * Creates a group view model from source view models, rejecting null or empty input so that a
 * group always contains at least one member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class OfflineSourceGroupViewModelFactory : IOfflineSourceGroupViewModelFactory
    {
        public IOfflineSourceGroupViewModel CreateOfflineSourceGroupViewModel(
            IEnumerable<IOfflineSourceViewModel> viewModels)
        {
            if (viewModels == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => viewModels));
            }

            // An IList is reused as it is, and any other sequence is materialized once, so the
            // emptiness check and the constructor see the same items.
            var viewModelsList = viewModels as IList<IOfflineSourceViewModel> ?? viewModels.ToList();
            if (!viewModelsList.Any())
            {
                throw new ArgumentException(ExceptionTexts.ListCannotBeEmpty, GeneralUtil.GetMemberName(() => viewModels));
            }

            return new OfflineSourceGroupViewModel(viewModelsList);
        }
    }
}
