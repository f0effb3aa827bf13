/*
 * Keeps a merged list of detail rows for the current control selection and lets the user attach
 * one picked symbol to several controls at once. Setting ControlSelection moves the
 * PropertyChanged subscription to the new selection, passes the selection on to the main view
 * model and rebuilds the merged list; every later change on that selection rebuilds the list
 * again. The attach command stores its target list in a field, subscribes to the symbol provider's
 * selection event and shows the dialog, then unsubscribes and clears the field in a finally block.
 * The event handler can therefore reach the targets only while the dialog is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using JaldaNex.Panels.Design;
using JaldaNex.Panels.Design.Properties;
using Vector.WinFormsMvvm;

namespace JaldaNex.Panels.Common
{
    public class PanelViewModel : ViewModelBase
    {
        #region C'tor

        /// <summary>
        /// The main view model is stored for the ControlSelection setter, which writes to it
        /// without a null check.
        /// </summary>
        public PanelViewModel(MainViewModel mainViewModel)
        {
            mMainViewModel = mainViewModel;
            this.SymbolAssignmentViewModels = new BindingList<ISymbolAssignmentDisplay>();
        }

        #endregion

        #region private fields...

        private MainViewModel mMainViewModel;
        private BindingList<ISymbolAssignmentDisplay> mSymbolAssignmentViewModels;
        private ControlSelection mControlSelection;

        /// <summary>
        /// Created once and refilled in place with Clear and Add, so anything bound to this
        /// instance sees the new rows without a new list being assigned.
        /// </summary>
        private BindingList<SymbolDetailsViewModel> mMergedSymbolDetailsViewList =
            new BindingList<SymbolDetailsViewModel>();

        private Boolean mBulkDataOperationRunning;
        private ICommand mLetUserAttachSymbolCommand;
        /// <summary>
        /// Targets of the pending attach; set by LetUserAttachSymbol and reset to null when the
        /// dialog closes.
        /// </summary>
        IList<ISymbolAssignmentDisplay> mSymbolAssignments; 

        #endregion

        #region Public Properties for Binding...

        public BindingList<ISymbolAssignmentDisplay> SymbolAssignmentViewModels
        {
            get { return this.mSymbolAssignmentViewModels; }
            set
            {
                // A reference check: assigning the same list raises no notification.
                if (this.mSymbolAssignmentViewModels == value)
                    return;

                this.mSymbolAssignmentViewModels = value;
                this.NotifyPropertyChanged(() => this.SymbolAssignmentViewModels);
            }
        }


        public ControlSelection ControlSelection
        {
            get { return this.mControlSelection; }
            set
            {
                // The handler is detached from the old selection first, so a replaced selection no
                // longer triggers rebuilds.
                if (this.mControlSelection != null)
                {
                    this.mControlSelection.PropertyChanged -= mControlSelection_PropertyChanged;
                }

                this.mControlSelection = value;

                if (this.mControlSelection != null)
                {
                    this.mControlSelection.PropertyChanged += mControlSelection_PropertyChanged;
                }

                this.NotifyPropertyChanged(() => this.ControlSelection);

                // A null selection is forwarded as well, but the rebuild then returns early and
                // leaves the previous rows in the list.
                this.mMainViewModel.ControlSelection = value;
                this.UpdateMergedSymbolDetailsViewList();
            }
        }


        /// <summary>
        /// Any property change triggers a full rebuild, whatever the property name.
        /// </summary>
        private void mControlSelection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.UpdateMergedSymbolDetailsViewList();
        }

        /// <summary>
        /// Seeds the list from the primary selection, then narrows it against each other selected
        /// control: rows whose description that control lacks are removed, and rows whose values
        /// differ are blanked. Example: primary A=1, B=2 and other A=1, B=3, C=4 give A=1, B="",
        /// and C is never added.
        /// </summary>
        private void UpdateMergedSymbolDetailsViewList()
        {
            if (this.mControlSelection == null)
            {
                return;
            }

            // Not reset per control, so it collects missing rows across all controls; removing a
            // row a second time has no effect.
            List<SymbolDetailsViewModel> notCommonSymbolDetails = new List<SymbolDetailsViewModel>();

            this.mMergedSymbolDetailsViewList.Clear();

            // With no primary selection the list stays empty, and the merge loop below then has
            // nothing to narrow.
            if (this.mControlSelection.PrimarySelection != null)
            {
                //implementation to merge SymbolAssignments for given control...
                //When control has no symbols bound, details pane takes the property values of the control itself
                if (this.mControlSelection.PrimarySelection.SymbolAssignments.Count == 0)
                {
                    // New SymbolDetailsViewModel copies are built, so blanking a value later does
                    // not change the control's own details.
                    foreach (
                        var detail in
                            this.mControlSelection.PrimarySelection.DetailsViewModels)
                    {
                        this.mMergedSymbolDetailsViewList.Add(
                            new SymbolDetailsViewModel(detail.Description, detail.Value));
                    }
                }
                else if (this.mControlSelection.SymbolAssignment != null)
                {
                    // If the primary has assignments but the selection has no current
                    // SymbolAssignment, nothing is seeded and the list stays empty.
                    foreach (var detail in this.mControlSelection.SymbolAssignment.DetailsViewModels)
                    {
                        this.mMergedSymbolDetailsViewList.Add(
                            new SymbolDetailsViewModel(detail.Description, detail.Value));
                    }
                }
            }

            //implementation to merge remaining SymbolDetailsViewModels...
            foreach (var control in this.mControlSelection.Selection)
            {
                // The primary is skipped by reference, because its rows already seeded the list.
                if (control != null && control != this.mControlSelection.PrimarySelection)
                {                   
                    // Missing rows are collected first and removed afterwards, since removing from
                    // the list while enumerating it would throw.
                    foreach (var detail in this.mMergedSymbolDetailsViewList)
                    {
                        if (
                            control.DetailsViewModels.FirstOrDefault(x => x.Description == detail.Description) ==
                            null)
                        {
                            notCommonSymbolDetails.Add(detail);
                        }
                    }

                    foreach (var detail in control.DetailsViewModels)
                    {
                        // Values are compared only for rows that are still shared.
                        if (notCommonSymbolDetails.Find(x => x.Description == detail.Description) ==
                            null)
                        {
                            SymbolDetailsViewModel symbolDetailsViewModel =
                                mMergedSymbolDetailsViewList.FirstOrDefault(
                                    x =>
                                        x.Description ==
                                        detail
                                            .Description);
                            if (symbolDetailsViewModel != null && symbolDetailsViewModel.Value != detail.Value)
                            {
                                // An empty string stands for values that differ across the
                                // selection.
                                symbolDetailsViewModel.Value = "";
                            }
                        }
                    }

                    foreach (var symbolDetails in notCommonSymbolDetails)
                    {
                        this.mMergedSymbolDetailsViewList.Remove(symbolDetails);
                    }
                }
            }

            // Raised even though the instance is unchanged, so bindings refresh the rows.
            this.NotifyPropertyChanged(() => this.MergedSymbolDetailsViewList);
        }

        public BindingList<SymbolDetailsViewModel> MergedSymbolDetailsViewList
        {
            get { return this.mMergedSymbolDetailsViewList; }
            private set
            {
                this.mMergedSymbolDetailsViewList = value;
                this.NotifyPropertyChanged(() => this.MergedSymbolDetailsViewList);
            }
        }

        /// <summary>
        /// True only while the handler loops over the targets; notifications are raised only on an
        /// actual change.
        /// </summary>
        public Boolean BulkDataOperationRunning
        {
            get { return this.mBulkDataOperationRunning; }
            set
            {
                if (this.mBulkDataOperationRunning == value)
                    return;

                this.mBulkDataOperationRunning = value;
                this.NotifyPropertyChanged(() => this.BulkDataOperationRunning);
            }
        }


        #endregion

        #region private methods...

        #region Functionality for fineline panel specific context menu...

        public ICommand LetUserAttachSymbolCommand
        {
            get
            {
                // Created on first access and reused. The execute lambda casts hard to the tuple
                // type, while CanLetUserAttachSymbol returns false for any other parameter type.
                return this.mLetUserAttachSymbolCommand ??
                       (this.mLetUserAttachSymbolCommand = new RelayCommand(parameter =>
                       {
                           LetUserAttachSymbol((Tuple<ISymbolAssignmentDisplay,
                           IList<ISymbolAssignmentDisplay>, SymbolTypes>)parameter);
                       }, this.CanLetUserAttachSymbol));
            }
        }

        private bool CanLetUserAttachSymbol(object parameter)
        {
            Tuple<ISymbolAssignmentDisplay,
                IList<ISymbolAssignmentDisplay>, SymbolTypes> tuple =
                parameter as
                    Tuple
                        <ISymbolAssignmentDisplay,
                            IList<ISymbolAssignmentDisplay>, SymbolTypes>;
            // Enabled only for a tuple with at least one target, whose source control type
            // supports at least one of the filter's symbol types when checked as writable (false).
            bool res = (tuple != null && tuple.Item2.Count > 0 &&
                Utility.SupportsOneOrMoreOfSymbolTypes(tuple.Item1.ControlTypeName, tuple.Item3, false));
            return res;
        }

        /// <summary>
        /// Open the System explorer window for selecting a symbol for the selected controls!
        /// This is activated through the context menu action for the Fine-Line controls!
        /// </summary>
        /// <param name="symbolTuple">Control for that the user has requested to attach symbols, the controls to assign to and the symbol type filter!</param>
        public void LetUserAttachSymbol(Tuple<ISymbolAssignmentDisplay, IList<ISymbolAssignmentDisplay>, SymbolTypes> symbolTuple)
        {
            // Kept in a field because the selection event carries only the chosen configurations,
            // not the controls to assign to.
            this.mSymbolAssignments = symbolTuple.Item2; 
            OpenSymbolExplorerDialog(symbolTuple.Item1, this.mSymbolAssignments, symbolTuple.Item3);
        }

        /// <summary>
        /// Show the symbol explorer dialog from the symbol provider service and listen for the
        /// symbol selection while the dialog is open.
        /// </summary>
        /// <param name="preselectItem"></param>
        /// <param name="symbolAssignments"></param>
        /// <param name="filter"></param>
        private void OpenSymbolExplorerDialog(ISymbolAssignmentDisplay preselectItem, IList<ISymbolAssignmentDisplay> symbolAssignments,
            SymbolTypes filter)
        {
            // With no targets, no handler is attached and no dialog opens.
            if (symbolAssignments == null)
                return;
         
            // Subscribed before ShowDialog so that selections made in the dialog reach the
            // handler.
            ServiceContainer.Instance().SymbolProviderService.SymbolSelectionChanged +=
                this.SymbolProviderService_SymbolSelectionChanged;

            try
            {
                SymbolConfiguration preSelectSymbol = null;
                // The source control's current symbol is handed to the dialog as its preselection.
                preSelectSymbol = preselectItem.SymbolConfiguration;
                

                ServiceContainer.Instance().SymbolProviderService.ShowDialog(preselectItem.ControlTypeName, preselectItem.ControlTypeWithPropertyName, filter,
                    preSelectSymbol);
            }
            finally
            {
                // Runs even if the dialog throws, so handlers never pile up across dialogs and the
                // targets are dropped.
                ServiceContainer.Instance().SymbolProviderService.SymbolSelectionChanged -=
                    this.SymbolProviderService_SymbolSelectionChanged;
                mSymbolAssignments = null;
            }
        }

        /// <summary>
        /// Catch up the symbol selection from the symbol panel and then execute the assignment over the control
        /// </summary>
        /// <param name="args"></param>
        private void SymbolProviderService_SymbolSelectionChanged(IList<SymbolConfiguration> args)
        {
            // An empty selection changes nothing.
            if (args.Count > 0)
            {
                bool widgetOperationFailure = false;

                // Marks that a symbol is being assigned to many controls at once.
                BulkDataOperationRunning = true;

                // Only the first chosen configuration is applied; any further ones are ignored.
                SymbolConfiguration selectedItem = args[0];
                foreach (var symbolAssignment in this.mSymbolAssignments)
                {
                    // Targets whose symbol is not editable are skipped without counting as a
                    // failure.
                    if (symbolAssignment.IsSymbolEditable)
                    {
                        bool readOnly = false;

                        // The read-only state feeds the symbol-type check; without a provider
                        // service the variable counts as writable.
                        if (ServiceContainer.Instance().SymbolProviderService != null)
                        {
                            readOnly =
                                ServiceContainer.Instance().SymbolProviderService.IsSystemVariableReadOnly(
                                    selectedItem);
                        }

                        // Both the control type and the property's data type must accept the
                        // symbol, or this target is left unchanged and flagged.
                        if (Utility.SupportsSymbolType(symbolAssignment.ControlTypeName, selectedItem.SymbolType, readOnly) &&
                            Utility.SupportsSymbolDataType(symbolAssignment.ControlTypeWithPropertyName, selectedItem.SymbolDataType))
                        {
                            symbolAssignment.SymbolConfiguration = selectedItem;
                        }
                        else
                        {
                            widgetOperationFailure = true;
                        }
                    }
                }

                BulkDataOperationRunning = false;

                // One message covers all rejected targets, shown after the loop so the assignments
                // that succeeded stay in place.
                if (widgetOperationFailure)
                {
                    string text = StringResources.DataTypeOrSymbolTypeIsNotSupportedForOneOrMore + "\n" + StringResources.DataTypeIsNotSupported2;
                    MessageBox.Show(text, "Northwind Panel Designer", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        #endregion
    }
}
