/*
 * Runs a modal configuration dialog over a synchronized duplicate of the offline configuration
 * data model, so edits land on the copy until the user commits. LetUserConfigureOfflineMode
 * creates the duplicate, builds a dialog view model with one embedded view model per factory
 * entry, then builds the view with one embedded view per entry, shows it and either commits the
 * duplicate and writes it through the proxy or tells the proxy to discard changes. The factory
 * list is walked twice, once for view models and once for views, and the i-th view is bound to the
 * i-th view model, so both passes depend on the same order. The editable flag is shared state that
 * SetIsEditable can push into an open dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Helpers.Mvvm;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Views;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class ConfigDialogService : IConfigDialogService
    {
        public ConfigDialogService(IDuplicationService<IOfflineConfigDataModel> duplicationService,
            IOnlineHelpService onlineHelpService,
            IMessageService messageService,
            Func<IOfflineConfigOverallModel> overallModelGetter,
            IOfflineConfigProxy proxy,
            Action notifyConfigurationModifiedDelegate,
            List<ViewViewModelFactory<Func<IOfflineConfigDataModel, ViewModelBase>>> embeddedViewsAndViewModels)
        {
            // Fields are assigned before validation; because any failed check throws out of the
            // constructor, no instance with a null dependency is ever returned.
            mDuplicationService = duplicationService;
            mOnlineHelpService = onlineHelpService;
            mMessageService = messageService;
            mOverallModelGetter = overallModelGetter;
            mProxy = proxy;
            mNotifyConfigurationModifiedDelegate = notifyConfigurationModifiedDelegate;
            mEmbeddedViewsAndViewModels = embeddedViewsAndViewModels;

            if (duplicationService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => duplicationService));
            }
            if (onlineHelpService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => onlineHelpService));
            }
            if (messageService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => messageService));
            }
            if (overallModelGetter == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => overallModelGetter));
            }
            if (proxy == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => proxy));
            }
            if (notifyConfigurationModifiedDelegate == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => notifyConfigurationModifiedDelegate));
            }
            if (embeddedViewsAndViewModels == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => embeddedViewsAndViewModels));
            }
        }

        #region Implementation of IConfigDialogService

        public void LetUserConfigureOfflineMode()
        {
            // The finally block below ends the synchronization whether the dialog closes normally
            // or throws, so the duplicate is never left linked to the live model.
            IOfflineConfigDataModel dupeDataModel = mDuplicationService.CreateSynchronizedDuplicate();
            try
            {
                IConfigDialogViewModel configDialogViewModel = CreateAndConfigureConfigDialogViewModel(dupeDataModel);
                // Applies the flag as it is now, before the dialog opens; later calls to
                // SetIsEditable reach the open dialog through mIsEditableChangedDelegate instead.
                configDialogViewModel.IsEditable = mIsEditable;
                ConfigureAndShowDialog(dupeDataModel, configDialogViewModel);
            }
            finally
            {
                mDuplicationService.RemoveDuplicateSynchronization(dupeDataModel);
            }
        }

        public void SetIsEditable(bool enabled)
        {
            mIsEditable = enabled;

            // The delegate is null whenever no dialog is open, so then only the field changes and
            // the next dialog picks it up at creation.
            if (mIsEditableChangedDelegate != null)
            {
                mIsEditableChangedDelegate();
            }
        }

        #endregion Implementation of IConfigDialogService

        private void ConfigureAndShowDialog(IOfflineConfigDataModel dupeDataModel,
            IConfigDialogViewModel configDialogViewModel)
        {
            // The view is disposed when ShowDialog returns and the commit step has run.
            using (var configDialogView = new ConfigDialogView())
            {
                CreateEmbeddedViewsAndConnectWithViewModels(configDialogViewModel, configDialogView);
                configDialogView.DataContext = configDialogViewModel;

                // The lambda reads mIsEditable when invoked, not when created, so each
                // SetIsEditable call forwards the latest value.
                Action viewModelApplyIsEditable = () => configDialogViewModel.IsEditable = mIsEditable;

                // Subscribed only while the dialog is showing; removing it in the finally block
                // keeps SetIsEditable from touching a view model whose dialog is gone.
                mIsEditableChangedDelegate += viewModelApplyIsEditable;
                try
                {
                    configDialogView.ShowDialog();
                    // Runs only after ShowDialog returns, so it sees the CommitChanges decision
                    // the view model recorded when the user closed the dialog.
                    CommitChangesIfRequired(dupeDataModel, configDialogViewModel);
                }
                finally
                {
                    mIsEditableChangedDelegate -= viewModelApplyIsEditable;
                }
            }
        }

        private void CreateEmbeddedViewsAndConnectWithViewModels(IConfigDialogViewModel configDialogViewModel,
            ConfigDialogView configDialogView)
        {
            // Index i addresses both this factory list and EmbeddedViewModels, which
            // CreateAndConfigureConfigDialogViewModel filled one item per factory in the same
            // order.
            for (int i = 0; i < mEmbeddedViewsAndViewModels.Count; i++)
            {
                ViewViewModelFactory<Func<IOfflineConfigDataModel, ViewModelBase>> item =
                    mEmbeddedViewsAndViewModels[i];
                Control view = item.CreateView();
                // The result is ignored: a view without a settable DataContext property is still
                // added, just unbound.
                TrySetDataContextProperty(view, configDialogViewModel.EmbeddedViewModels[i]);
                configDialogView.EmbeddedViews.Add(view);
            }
        }

        private void CommitChangesIfRequired(IOfflineConfigDataModel dupeDataModel,
            IConfigDialogViewModel configDialogViewModel)
        {
            if (configDialogViewModel.CommitChanges)
            {
                // Changes count if the duplicate differs in relevant data or any embedded view
                // model implementing IChangeAware reports HasChanges; view models without that
                // interface never add a change.
                bool hasChanges = mDuplicationService.HasDuplicateRelevantChanges(dupeDataModel);
                hasChanges |= configDialogViewModel.EmbeddedViewModels.OfType<IChangeAware>()
                    .Any(vm => vm.HasChanges);
                if (hasChanges)
                {
                    // The duplicate is committed first, then the overall model's DataModel is
                    // fetched fresh and that committed model, not the duplicate, is written to the
                    // legacy data before listeners are notified.
                    mDuplicationService.CommitDuplicate(dupeDataModel);
                    IOfflineConfigDataModel dataModel = mOverallModelGetter().DataModel;
                    mProxy.WriteDataModelToLegacyData(dataModel);
                    mNotifyConfigurationModifiedDelegate();
                }
            }
            else
            {
                // Declining to commit always triggers a discard, even when nothing was edited.
                mProxy.DiscardConfigurationChanges();
            }
        }

        private IConfigDialogViewModel CreateAndConfigureConfigDialogViewModel(IOfflineConfigDataModel dupeDataModel)
        {
            // The dialog state is read from the overall model's GuiModel on every call, so each
            // dialog uses the current state object.
            IConfigDialogState configDialogState = GetConfigDialogState();
            IConfigDialogViewModel configDialogViewModel = new ConfigDialogViewModel(configDialogState,
                mOnlineHelpService,
                mMessageService);

            foreach (ViewViewModelFactory<Func<IOfflineConfigDataModel, ViewModelBase>> item in
                mEmbeddedViewsAndViewModels)
            {
                // Each embedded view model is built over the duplicate, so its edits stay on the
                // copy until CommitDuplicate.
                ViewModelBase viewModel = item.CreateViewModel(dupeDataModel);
                configDialogViewModel.EmbeddedViewModels.Add(viewModel);
            }

            return configDialogViewModel;
        }

        private IConfigDialogState GetConfigDialogState()
        {
            IOfflineConfigOverallModel offlineConfigOverallModel = mOverallModelGetter();
            return offlineConfigOverallModel.GuiModel.ConfigDialogState;
        }

        private bool TrySetDataContextProperty(Control control, object newValue)
        {
            // The property is found by name via reflection, public or non-public, so any Control
            // type that declares a DataContext instance property can be bound.
            var propertyInfo = control.GetType().GetProperty(DataContextPropertyName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (propertyInfo != null)
            {
                try
                {
                    // Any of the reflection failures caught below, such as a type mismatch or a
                    // property with no setter, yields false; other exceptions propagate.
                    propertyInfo.SetValue(control, newValue, null);
                }
                catch (ArgumentException)
                {
                    return false;
                }
                catch (TargetException)
                {
                    return false;
                }
                catch (TargetParameterCountException)
                {
                    return false;
                }
                catch (MethodAccessException)
                {
                    return false;
                }
                catch (TargetInvocationException)
                {
                    return false;
                }

                return true;
            }

            // Reached when the control's type has no DataContext property at all.
            return false;
        }

        #region Private fields

        private const string DataContextPropertyName = "DataContext";
        private readonly IDuplicationService<IOfflineConfigDataModel> mDuplicationService;
        private readonly Func<IOfflineConfigOverallModel> mOverallModelGetter;
        /// <summary>
        /// Starts true, so dialogs are editable until SetIsEditable(false) is called.
        /// </summary>
        private bool mIsEditable = true;
        private readonly IOfflineConfigProxy mProxy;
        private readonly Action mNotifyConfigurationModifiedDelegate;
        /// <summary>
        /// Non-null only while ConfigureAndShowDialog has a dialog open.
        /// </summary>
        private Action mIsEditableChangedDelegate;
        private readonly
            List<ViewViewModelFactory<Func<IOfflineConfigDataModel, ViewModelBase>>> mEmbeddedViewsAndViewModels;
        private readonly IOnlineHelpService mOnlineHelpService;
        private readonly IMessageService mMessageService;

        #endregion Private fields
    }
}
