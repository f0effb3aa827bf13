using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// View-model to back <see cref="ConfigDialog"/> window.
    /// </summary>
    /// <remarks>
    /// <para>This view-model encapsulates the following views (view-models) together:
    /// <list type="bullet"><item><description>Configuration with the trees <see cref="ConfigurationViewModel"/>.</description></item>
    /// <item><description>Graphical <see cref="ViewModels.GeneralAndGraphicalOptionsViewModel"/>.</description></item>
    /// <item><description>Simulation <see cref="SimulationOptionsViewModel"/>.</description></item>
    /// <item><description>Window's maximized / non-maximized state aka dialogs <see cref="InternalDataViewModel"/>.</description></item></list></para>
    /// </remarks>
    internal class ConfigDialogViewModel : ViewModelBase, IConfigDialogViewModel, IEditableViewModel
    {
        private readonly IConfigDialogState mDialogState;
        private readonly IOnlineHelpService mOnlineHelpService;
        private readonly IMessageService mMessageService;

        private bool mIsEditable;

        private bool mCommitChanges;
        private bool mHasExited;
        
        private bool mWasExitDeniedBecauseOfValidation;

        private ICommand mShowOnlineHelpTopicCommand;

        private ICommand mCloseAndCommitChangesCommand;
        private ICommand mCloseAndDiscardChangesCommand;
        private ICommand mRequestExitCommand;
        private ICommand mExitCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigDialogViewModel"/> class.
        /// </summary>
        public ConfigDialogViewModel(IConfigDialogState dialogState, IOnlineHelpService onlineHelpService, IMessageService messageService)
        {
            if (dialogState == null)
            {
                // The parameter name is taken from the lambda rather than written as a string
                // literal, so renaming the parameter keeps the exception message in step.
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dialogState));
            }
            if (onlineHelpService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => onlineHelpService));
            }
            if (messageService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => messageService));
            }

            mDialogState = dialogState;
            mOnlineHelpService = onlineHelpService;
            mMessageService = messageService;

            // Created empty here and filled by the caller; the list reference itself cannot be
            // replaced from outside because the setter is private.
            EmbeddedViewModels = new List<ViewModelBase>();
            // Assigned through the property while EmbeddedViewModels is still empty, so at this
            // point it only sets the field and raises the change notification.
            IsEditable = true;
        }

        #region Collection of child view models

        /// <summary>
        /// Gets the list of embedded view models which are needed to build-up the configuration dialog.
        /// </summary>
        /// <value>List of embedded view models.</value>
        public IList<ViewModelBase> EmbeddedViewModels
        {
            get;
            private set;
        }

        #endregion

        #region Shared states, properties and commands

        /// <summary>
        /// Gets or sets a value indicating whether the offline setup is editable.
        /// </summary>
        /// <value>
        /// <c>true</c> if the offline setup is editable; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public bool IsEditable
        {
            get
            {
                return mIsEditable;
            }
            set
            {
                mIsEditable = value;

                // Only embedded pages that implement IEditableViewModel receive the value; pages
                // added to EmbeddedViewModels after this setter runs keep their own state until
                // IsEditable is assigned again.
                foreach (var editableViewModel in EmbeddedViewModels.OfType<IEditableViewModel>())
                {
                    editableViewModel.IsEditable = value;
                }

                NotifyPropertyChanged(() => IsEditable);
            }

        }

        #endregion

        #region Config dialog window - dimensions and location

        /// <summary>
        /// Gets or sets the left window position of the MDI Tool Window in screen coordinates. The coordinate
        /// system has its origin at the upper left corner of the screen; positive values extend to the right.
        /// </summary>
        /// <value>The left window position in screen coordinates or <c>null</c> to keep the original value.</value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public int? WindowLeft
        {
            get
            {
                return mDialogState.Left;
            }
            set
            {
                // The notification is raised only when the value really changes; null and non-null
                // are treated as different values, so switching between them does notify.
                if (mDialogState.Left != value)
                {
                    mDialogState.Left = value;
                    NotifyPropertyChanged(() => WindowLeft);
                }
            }
        }

        /// <summary>
        /// Gets or sets the top window position of the MDI Tool Window in screen coordinates. The coordinate
        /// system has its origin at the upper left corner of the screen; positive values extend to below.
        /// </summary>
        /// <value>The top window position in screen coordinates or <c>null</c> to keep the original value.</value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public int? WindowTop
        {
            get
            {
                return mDialogState.Top;
            }
            set
            {
                if (mDialogState.Top != value)
                {
                    mDialogState.Top = value;
                    NotifyPropertyChanged(() => WindowTop);
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial width in device-independent pixels used to position the window on the screen.
        /// </summary>
        /// <value>The initial width or <c>null</c> to keep the original value.</value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public int? WindowWidth
        {
            get
            {
                return mDialogState.Width;
            }
            set
            {
                if (mDialogState.Width != value)
                {
                    mDialogState.Width = value;
                    NotifyPropertyChanged(() => WindowWidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial height in device-independent pixels used to position the window on the screen.
        /// </summary>
        /// <value>The initial height or <c>null</c> to keep the original value.</value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public int? WindowHeight
        {
            get
            {
                return mDialogState.Height;
            }
            set
            {
                if (mDialogState.Height != value)
                {
                    mDialogState.Height = value;
                    NotifyPropertyChanged(() => WindowHeight);
                }
            }
        }

        #endregion

        #region Configuration tab page list

        /// <summary>
        /// Gets or sets the index of the active tab page of the tab control.
        /// </summary>
        /// <value>Index of the active tab page as integer variable.</value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public int ActiveTabPageIndex
        {
            get
            {
                return mDialogState.ActiveTabPageIndex;
            }
            set
            {
                // Unlike the window dimensions, the tab index is written and notified on every
                // assignment, even when it is unchanged.
                mDialogState.ActiveTabPageIndex = value;
                NotifyPropertyChanged(() => ActiveTabPageIndex);
            }
        }

        #endregion

        #region Lifetime management of configuration dialog and closing aka committing changes

        /// <summary>
        /// Gets a value indicating whether modified settings are taken over (commit) or ignored.
        /// </summary>
        /// <value>
        /// <c>true</c> if changes get taken over by. Modified settings are taken over (commit) aka the user has explicitly clicked on the OK button; otherwise <c>false</c>.
        /// </value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public bool CommitChanges
        {
            get
            {
                return mCommitChanges;
            }
            private set
            {
                // Notifies on every assignment, even when the value is unchanged.
                mCommitChanges = value;
                NotifyPropertyChanged(() => CommitChanges);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has exited.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has exited; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public bool HasExited
        {
            get
            {
                return mHasExited;
            }
            private set
            {
                mHasExited = value;
                NotifyPropertyChanged(() => HasExited);
            }
        }

        /// <summary>
        /// Gets a value indicating whether a exit was denied because of a failed data validation.
        /// </summary>
        /// <value>
        ///   <c>true</c> if a exit was denied because of a failed data validation; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>Gets obtained by <see cref="OfflineMode.GUI.Dialogs.ConfigDialog"/>.</remarks>
        public bool WasExitDeniedBecauseOfValidation
        {
            get
            {
                return mWasExitDeniedBecauseOfValidation;
            }
            private set
            {
                mWasExitDeniedBecauseOfValidation = value;
                NotifyPropertyChanged(() => WasExitDeniedBecauseOfValidation);
            }
        }

        /// <summary>
        /// Gets the show online help topic command.
        /// </summary>
        /// <value>The show online help topic command.</value>
        /// <remarks>Used within embedded <see cref="UserControl"/>.<note><see cref="HelpTopicId"/> gets passed as command argument.</note></remarks>
        public ICommand ShowOnlineHelpTopicCommand
        {
            get
            {
                // The command is created on first access and cached, so every caller shares one
                // instance.
                return mShowOnlineHelpTopicCommand ?? (mShowOnlineHelpTopicCommand = new RelayCommand(parameter => ShowOnlineHelpTopic((HelpTopicId) parameter), CanShowOnlineHelpTopic));
            }
        }

        private bool CanShowOnlineHelpTopic(object parameter)
        {
            // Requires a boxed HelpTopicId, so a null or differently typed command argument
            // disables the command instead of failing in the cast inside ShowOnlineHelpTopic.
            // Negative ids are rejected because the value is later converted to uint.
            return parameter is HelpTopicId && (int)(HelpTopicId)parameter >= 0;
        }

        /// <summary>
        /// Opens the window of the HTML-based HELP system and displays the specified help topic.
        /// </summary>
        /// <param name="helpTopicId">The help topic identifier.</param>
        public void ShowOnlineHelpTopic(HelpTopicId helpTopicId)
        {
            // The unchecked cast turns a negative id into a large unsigned number, for example -1
            // into 4294967295; the command path avoids this through CanShowOnlineHelpTopic, but a
            // direct call does not.
            mOnlineHelpService.ShowHelpTopic((uint)helpTopicId);
        }

        /// <summary>
        /// Gets the close and commit changes command.
        /// </summary>
        /// <value>The close and commit changes command.</value>
        public ICommand CloseAndCommitChangesCommand
        {
            get
            {
                return mCloseAndCommitChangesCommand ?? (mCloseAndCommitChangesCommand = new RelayCommand(parameter => CloseAndCommitChanges(parameter), CanCloseAndCommitChanges));
            }
        }

        private bool CanCloseAndCommitChanges(object parameter)
        {
            // Saving is offered only while the setup is editable; when IsEditable is false, only
            // the discard path can close the dialog.
            return IsEditable;
        }

        /// <summary>
        /// Closes the dialog and makes changes stick.
        /// </summary>
        /// <param name="parameter">The event arguments.</param>
        public void CloseAndCommitChanges(object parameter)
        {
            // CommitChanges is set before validation runs, so if RequestExit denies the exit the
            // flag stays true while the dialog remains open; a later discard resets it to false.
            CommitChanges = true;
            RequestExit();
        }

        /// <summary>
        /// Gets the close and discard changes command.
        /// </summary>
        /// <value>The close and discard changes command.</value>
        public ICommand CloseAndDiscardChangesCommand
        {
            get
            {
                return mCloseAndDiscardChangesCommand ?? (mCloseAndDiscardChangesCommand = new RelayCommand(parameter => CloseAndDiscardChanges(parameter), CanCloseAndDiscardChanges));
            }
        }

        private bool CanCloseAndDiscardChanges(object parameter)
        {
            return true;
        }
        /// <summary>
        /// Closes the dialog and discards changes.
        /// </summary>
        /// <param name="parameter">The event arguments.</param>
        public void CloseAndDiscardChanges(object parameter)
        {
            // Discarding goes straight to Exit and skips validation, so the dialog can always be
            // closed without saving, even while a page reports an error.
            CommitChanges = false;
            Exit();
        }

        /// <summary>
        /// Gets the exit handling command.
        /// </summary>
        /// <value>The exit handling command.</value>
        public ICommand RequestExitCommand
        {
            get
            {
                return mRequestExitCommand ?? (mRequestExitCommand = new RelayCommand(parameter => RequestExit(), CanRequestExit));
            }
        }

        private bool CanRequestExit(object parameter)
        {
            // Further exit requests are refused once the dialog has exited, which prevents a
            // second validation pass and a second warning message.
            return !HasExited;
        }

        /// <summary>
        /// Prepares the exiting process.
        /// </summary>
        /// <remarks>Generally you should call this method instead of <see cref="Exit"/> for a better separation of UI and controller code.</remarks>
        public void RequestExit()
        {
            // Cleared first so that a flag left over from an earlier denied attempt does not
            // survive a later request that passes validation.
            WasExitDeniedBecauseOfValidation = false;
            // Sub-pages are checked in list order and only the first one reporting an error is
            // shown; the loop returns right after that single warning, so HasExited stays false
            // and the dialog remains open.
            foreach (var subViewModel in EmbeddedViewModels)
            {
                // Pages that do not implement IDataErrorInfo never block the exit; a page blocks
                // only while its Error text is non-null and non-empty.
                if (HasError(subViewModel))
                {
                    WasExitDeniedBecauseOfValidation = true;
                    mMessageService.ShowMessage(GetErrorMessage(subViewModel), MessageIntention.Warning);
                    return;
                }
            }
            // Reached only when no embedded page reports an error, including the case of an empty
            // EmbeddedViewModels list.
            Exit();
        }

        /// <summary>
        /// Gets the exit command.
        /// </summary>
        /// <value>The exit command.</value>
        public ICommand ExitCommand
        {
            get
            {
                return mExitCommand ?? (mExitCommand = new RelayCommand(parameter => Exit(), CanExit));
            }
        }

        private bool CanExit(object parameter)
        {
            return !HasExited;
        }

        /// <summary>
        /// Makes the exiting process happen.
        /// </summary>
        public void Exit()
        {
            // Exit also clears the denial flag, so after HasExited turns true,
            // WasExitDeniedBecauseOfValidation is always false, whichever path led here.
            WasExitDeniedBecauseOfValidation = false;
            // Once true, HasExited is never reset in this class, so CanRequestExit and CanExit
            // stay false for the rest of this instance's life.
            HasExited = true;
        }

        private bool HasError(object objectToCheck)
        {
            // Treats a null or empty Error as valid; only a non-empty Error string counts as a
            // failure.
            return objectToCheck is IDataErrorInfo && !string.IsNullOrEmpty(((IDataErrorInfo) objectToCheck).Error);
        }

        private string GetErrorMessage(object objectWithError)
        {
            // Objects without IDataErrorInfo yield an empty message; RequestExit calls this only
            // after HasError has confirmed that the interface is present.
            return objectWithError is IDataErrorInfo ? ((IDataErrorInfo) objectWithError).Error : string.Empty;
        }
        #endregion
    }
}
