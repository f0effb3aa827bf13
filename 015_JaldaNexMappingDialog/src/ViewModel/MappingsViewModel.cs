/*
 * Backs a grid of mapping relations inside logical groups, exposing lazily created relay commands
 * to assign, add, move, insert, cut, copy, paste, delete, activate and deactivate relations, plus
 * file drops and the formula dialog. Every can-execute check returns false while a measurement
 * runs or when the PEX flag is set, and this class never changes either value after construction.
 * Commands change data through ILogicalGroupManager, find the matching view model in
 * CurrentLogicalGroup by model reference, and publish a fresh SelectedMappingRelations list. Cut,
 * copy and paste share one local relation list, and paste falls back to the system clipboard when
 * that list is empty. Validation results from the service are re-raised through Validated.
 */
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.DataExchange;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.ImEx;
using JaldaNex.MappingDialog.ViewModel;
using Vector.SymbolAccess;
using Vector.SymbolSelection.Controls;
using Vector.ValidationFramework;
using JaldaNex.BasicTypes;

namespace JaldaNex.MappingDialog.ViewModel
{
    /// <summary>
    /// Several commands dereference CurrentLogicalGroup without a null check, so a logical group
    /// must be set, through CurrentFocusedGroup or directly, before grid commands run.
    /// </summary>
    public class MappingsViewModel : Vector.WinFormsMvvm.ViewModelBase
    {
        private readonly MainModel mMainModel;
        private readonly IDialogService mDialogService;
        private readonly bool mIsCANoe;
        /// <summary>
        /// When set, every command is disabled, just as with a running measurement.
        /// </summary>
        private readonly bool mIsCANoePEX;
        private readonly IValidationService mValidationService;
        private readonly ILogicalGroupManager mLogicalGroupManager;
        /// <summary>
        /// Used only to build the Importer for file drops, together with mWithRtGroups; the
        /// constructor accepts null for it.
        /// </summary>
        private readonly IRtGroupManager mRtGroupManager;
        private readonly bool mWithRtGroups;

        /// <summary>
        /// Raised with this view model as sender whenever the validation service reports a result.
        /// </summary>
        public event ValidatedEventHandler Validated;

        /// <summary>
        /// Backing field for the focused group; changing it also updates CurrentLogicalGroup.
        /// </summary>
        private BaseGroupViewModel? mCurrentFocusedGroup = null;
        public BaseGroupViewModel? CurrentFocusedGroup
        {
            get
            {
                return mCurrentFocusedGroup;
            }
            set
            {
                // Skipping an equal value avoids a redundant notification and a redundant reset of
                // CurrentLogicalGroup.
                if (mCurrentFocusedGroup == value) { return; }
                mCurrentFocusedGroup = value;
                NotifyPropertyChanged(() => CurrentFocusedGroup);
                // The as-cast yields null for any other group kind, and then
                // DeactivateAllInvalidRelations does nothing, while commands that dereference
                // CurrentLogicalGroup need it non-null.
                CurrentLogicalGroup = value as LogicalGroupViewModel;
            }
        }

        private LogicalGroupViewModel? mCurrentLogicalGroup = null;
        public LogicalGroupViewModel? CurrentLogicalGroup
        {
            get { return mCurrentLogicalGroup; }
            // No equality check, so every assignment raises a notification, including a repeated
            // value.
            set
            {
                mCurrentLogicalGroup = value;
                NotifyPropertyChanged(() => CurrentLogicalGroup);
            }
        }

        /// <summary>
        /// True only while MoveMappingRelationInternally removes and reinserts relations; its
        /// property raises a notification on each switch.
        /// </summary>
        private bool mBulkDataHandling = false;

        /// <summary>
        /// The initial true is always overwritten by the constructor argument.
        /// </summary>
        private bool mMeasurementIsRunnning = true;
        /// <summary>
        /// -1 means no drop position; CanMoveMappingRelationInternally sets a row index while
        /// dragging, and MoveMappingRelationInternally resets it to -1 when done.
        /// </summary>
        private int mDropTargetRowHandle = -1;

        /// <summary>
        /// Commands replace this list instead of editing it, so the setter's change notification
        /// fires for every new selection.
        /// </summary>
        private BindingList<MappingRelationViewModel> mSelectedMappingRelations = new BindingList<MappingRelationViewModel>();

        public MappingsViewModel(bool withRtGroups, IRtGroupManager? rtGroupManager, ILogicalGroupManager logicalGroupManager, MainModel mainModel, IDialogService dialogService, bool measurementIsRunning, bool isCANoe, bool isCANoePEX, IValidationService validationService)
        {
            mLogicalGroupManager = logicalGroupManager;
            mRtGroupManager = rtGroupManager;
            mWithRtGroups = withRtGroups;
            mMainModel = mainModel;
            mDialogService = dialogService;
            mMeasurementIsRunnning = measurementIsRunning;
            mIsCANoe = isCANoe;
            mIsCANoePEX = isCANoePEX;
            mValidationService = validationService;
            // Hooks the service so its validation results reach listeners of this view model
            // through Validated.
            mValidationService.Validated += mValidationService_Validated;
        }

        void mValidationService_Validated(object sender, ValidatedEventArgs e)
        {
            Validated?.Invoke(this, e);
        }

        internal Vector.ValidationFramework.GUIValidator GUIValidator
        {
            get
            {
                // Returns null instead of throwing when no validation service is present.
                if (mValidationService == null) { return null; }
                return mValidationService.GUIGridValidator;
            }
        }

        public int DropTargetRowHandle
        {
            get
            {
                return mDropTargetRowHandle;
            }
            set
            {
                if (mDropTargetRowHandle == value) { return; }
                mDropTargetRowHandle = value;
                NotifyPropertyChanged(() => DropTargetRowHandle);
            }
        }

        public BindingList<MappingRelationViewModel> SelectedMappingRelations
        {
            get
            {
                return mSelectedMappingRelations;
            }
            set
            {
                if (mSelectedMappingRelations == value) { return; }
                mSelectedMappingRelations = value;
                NotifyPropertyChanged(() => SelectedMappingRelations);
            }
        }

        public bool MeasurementIsRunning { get { return mMeasurementIsRunnning; } }

        public bool IsCANoePEX { get { return mIsCANoePEX; } }

        public bool BulkDataHandling
        {
            get
            {
                return mBulkDataHandling;
            }
            set
            {
                mBulkDataHandling = value;
                NotifyPropertyChanged(() => BulkDataHandling);
            }
        }

        private Vector.WinFormsMvvm.ICommand? mAssignSymbolCommand;
        /// <summary>
        /// Parameter is an object[3]: the dropped symbol list, the target relation or null, and the
        /// grid column. The command is created on first access and reused afterwards.
        /// </summary>
        public Vector.WinFormsMvvm.ICommand AssignSymbolCommand
        {
            get
            {
                return
                    mAssignSymbolCommand ??
                        (mAssignSymbolCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => AssignSymbol((List<SymbolSelectionItem>)((object[])parameter)[0], (MappingRelationViewModel)((object[])parameter)[1], (GridColumn)((object[])parameter)[2]),
                                parameter => CanAssignSymbol(parameter)));

            }
        }

        /// <summary>
        /// Accepts a non-empty symbol list dropped on the source or destination column, with either
        /// a single symbol or no target row. With a target whose mapping type is not eNone, the
        /// symbol must fit the type. Example: one non-namespace item dropped on an
        /// eNamespaceMapping row returns false, and three symbols dropped on any row return false,
        /// because only drops on the empty area may carry several symbols.
        /// </summary>
        private bool CanAssignSymbol(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            var arrayParam = parameter as object[];
            if (arrayParam != null && arrayParam.Length == 3 &&
                arrayParam[0] is List<SymbolSelectionItem> && ((List<SymbolSelectionItem>)arrayParam[0]).Count > 0)
            {
                if (((List<SymbolSelectionItem>)arrayParam[0]).Count == 1 || arrayParam[1] == null)
                {
                    if (arrayParam[1] is MappingRelationViewModel || arrayParam[1] == null)
                    {
                        if (arrayParam[2] is GridColumn)
                        {
                            // Only the two popup columns take symbols; the field names are
                            // compared as plain strings, here and in
                            // AssignSymbolAndAddTargetToSelected, Paste and CanAddSymbol.
                            if (((GridColumn)arrayParam[2]).FieldName == "SourcePopupListEditValue" ||
                                ((GridColumn)arrayParam[2]).FieldName == "DestPopupListEditValue")
                            {
                                // Only the first item is checked, which is enough when there is a
                                // target row, because the list then holds exactly one item.
                                var ssi = ((List<SymbolSelectionItem>)arrayParam[0])[0];
                                var target = arrayParam[1] as MappingRelationViewModel;
                                if (target != null && target.MappingType != MappingTypes.eNone)
                                {
                                    if (target.MappingType == MappingTypes.eSymbolMapping && ssi.ItemType == SymbolItemType.eNamespace ||
                                        target.MappingType == MappingTypes.eNamespaceMapping && ssi.ItemType != SymbolItemType.eNamespace)
                                    {
                                        return false;
                                    }
                                }
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// With no target, one new relation per symbol is appended to CurrentLogicalGroup and
        /// filled in the given column, so three symbols dropped on the empty area yield three new
        /// rows. With a target, only the first symbol is used. All assigned rows become the new
        /// selection.
        /// </summary>
        public void AssignSymbol(List<SymbolSelectionItem> ssiList, MappingRelationViewModel? target, GridColumn targetColumn)
        {
            BindingList<MappingRelationViewModel> selected = new BindingList<MappingRelationViewModel>();
            if (null == target)
            {
                foreach (SymbolSelectionItem ssi in ssiList)
                {
                    var model = mLogicalGroupManager.AddNewMappingRelation(CurrentLogicalGroup.LogicalGroupModel);
                    // The manager returns only the model, so the matching view model is found by
                    // reference in the current group's list; CurrentLogicalGroup must therefore be
                    // the group the relation was added to.
                    target = CurrentLogicalGroup.MappingRelationsViewModelList.Where(m => m.Model == model).FirstOrDefault();
                    AssignSymbolAndAddTargetToSelected(ssi, target, targetColumn, selected);
                }
            }
            else
            {
                AssignSymbolAndAddTargetToSelected(ssiList[0], target, targetColumn, selected);
            }
            SelectedMappingRelations = selected;
        }

        /// <summary>
        /// A column other than the two popup columns leaves the target unchanged but still adds it
        /// to the selection.
        /// </summary>
        private void AssignSymbolAndAddTargetToSelected(SymbolSelectionItem ssi, MappingRelationViewModel target, GridColumn targetColumn, BindingList<MappingRelationViewModel> selected)
        {
            if (targetColumn.FieldName == "SourcePopupListEditValue")
            {
                target.SourceSsi = ssi;
            }
            else if (targetColumn.FieldName == "DestPopupListEditValue")
            {
                target.DestSsi = ssi;
            }
            selected.Add(target);
        }

        private Vector.WinFormsMvvm.ICommand? mMoveMappingRelationInternallyCommand;
        /// <summary>
        /// Parameter is an object[2]: the dragged relations and the relation to drop before.
        /// </summary>
        public Vector.WinFormsMvvm.ICommand MoveMappingRelationInternallyCommand
        {
            get
            {
                return
                    mMoveMappingRelationInternallyCommand ??
                        (mMoveMappingRelationInternallyCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => MoveMappingRelationInternally((IList<MappingRelationViewModel>)((object[])parameter)[0], ((MappingRelationViewModel)((object[])parameter)[1])),
                                parameter => CanMoveMappingRelationInternally(parameter)));

            }
        }

        /// <summary>
        /// Besides deciding, this sets DropTargetRowHandle as a side effect to the target's row, or
        /// to the row count when the target is not in the list, so the grid can show the drop
        /// position while dragging. A null target or a missing drag list is refused here.
        /// </summary>
        private bool CanMoveMappingRelationInternally(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            var arrayParam = parameter as object[];
            if (arrayParam != null && arrayParam.Length == 2)
            {
                var dragSourceList = arrayParam[0] as IList<MappingRelationViewModel>;
                var beforeTarget = arrayParam[1] as MappingRelationViewModel;

                if (dragSourceList != null && beforeTarget != null)
                {
                    int targetIndex = CurrentLogicalGroup.MappingRelationsViewModelList.IndexOf(beforeTarget);
                    if (targetIndex == -1)
                    {
                        targetIndex = CurrentLogicalGroup.MappingRelationsViewModelList.Count;
                    }
                    DropTargetRowHandle = targetIndex;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes all dragged relations first, then reinserts them before the target in their
        /// original order, or appends them when no target is given.
        /// </summary>
        public void MoveMappingRelationInternally(IList<MappingRelationViewModel> dragSourceList,
            MappingRelationViewModel? beforeTarget)
        {
            BulkDataHandling = true;
            // Position in the model list; -1 stands for appending at the end.
            int beforeIndex = (beforeTarget != null) ? CurrentLogicalGroup.LogicalGroupModel.MappingRelationModelList.IndexOf(beforeTarget.Model) : -1;
            foreach (MappingRelationViewModel dragSourceViewModel in dragSourceList)
            {
                // other drag source ViewModels could be before the target and will be removed and would decrement the target-index
                var currentIndex = CurrentLogicalGroup.LogicalGroupModel.MappingRelationModelList.IndexOf(dragSourceViewModel.Model);
                // Example: with rows A B C D E, dragging A and C before E (index 4), A at 0 lowers
                // the index to 3, and removing A leaves B C D E. C is now at 1 and lowers it to 2,
                // and removing C leaves B D E. Each index is read after the earlier removals, so
                // it is compared against the already shifted target.
                if (currentIndex < beforeIndex)
                { --beforeIndex; }

                // remove the relation that has to be moved
                mLogicalGroupManager.RemoveMappingRelation(CurrentLogicalGroup.LogicalGroupModel, dragSourceViewModel.Model);
            }

            // insert the new relation before the target
            if (beforeIndex > -1)
            {
                // when inserting at target position we have to reverse the array
                for (int i = dragSourceList.Count - 1; i >= 0; i--)
                {
                    // Continuing the example, C is inserted at 2 and then A at 2, giving B D A C E
                    // with the dragged order A, C kept.
                    mLogicalGroupManager.InsertExistingMappingRelation(beforeIndex, CurrentLogicalGroup.LogicalGroupModel, dragSourceList[i].Model);
                }
            }
            else // if the drop of the relation happened on the empty canvas area the target will be null and the relation will be added to the end of the list
            {
                // Appending in forward order keeps the dragged order at the end of the list.
                foreach (MappingRelationViewModel dragSourceViewModel in dragSourceList)
                {
                    mLogicalGroupManager.AddExistingMappingRelation(CurrentLogicalGroup.LogicalGroupModel, dragSourceViewModel.Model);
                }
            }
            DropTargetRowHandle = -1;

            // Rebuilds the selection from each moved model's new index, taking the view model at
            // the same position; this relies on the view model list mirroring the model list
            // order, and the bounds check skips indexes that the view model list does not reach.
            BindingList<MappingRelationViewModel> selected = new BindingList<MappingRelationViewModel>();
            foreach (MappingRelationViewModel dragSourceViewModel in dragSourceList)
            {
                var index = CurrentLogicalGroup.LogicalGroupModel.MappingRelationModelList.IndexOf(dragSourceViewModel.Model);
                if (index > -1 && CurrentLogicalGroup.MappingRelationsViewModelList.Count > index)
                {
                    var target = CurrentLogicalGroup.MappingRelationsViewModelList[index];
                    selected.Add(target);
                }
            }
            SelectedMappingRelations = selected;
            BulkDataHandling = false;
        }

        private Vector.WinFormsMvvm.ICommand? mDragFileCommand;
        public Vector.WinFormsMvvm.ICommand DragFileCommand
        {
            get
            {
                return
                    mDragFileCommand ??
                        (mDragFileCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => DragFile((string)((object[])parameter)[0], (Point)((object[])parameter)[1]),
                                parameter => CanDragFile(parameter)));
            }
        }

        /// <summary>
        /// Enabled for an object[2] holding a file path string and a drop Point; the point itself
        /// is not checked.
        /// </summary>
        private bool CanDragFile(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            var arrayParam = parameter as object[];
            if (arrayParam != null && arrayParam.Length == 2 && arrayParam[0] is string && arrayParam[1] is Point)
            {
                string filePath = ((string)arrayParam[0]);
                Point point = ((Point)arrayParam[1]);
                if (filePath != null)
                {
                    return true;
                }
            }
            return false;
        }

        public void DragFile(string filePath, Point point)
        {
            // A fresh importer is built for each drop from the RT group settings and the logical
            // group manager, and the dialog service receives it together with the file and the
            // drop point.
            var importer = new Importer(mWithRtGroups, mRtGroupManager, mLogicalGroupManager);
            mDialogService.ImportMappingRelationsUsingFileDropContextMenu(mMainModel, importer, mValidationService, filePath, point);
        }

        private Vector.WinFormsMvvm.ICommand? mInsertNewRelationCommand;
        public Vector.WinFormsMvvm.ICommand InsertNewRelationCommand
        {
            get
            {
                // Parameter is a tuple of the logical group and the relation to insert before.
                return
                    mInsertNewRelationCommand ??
                        (mInsertNewRelationCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => InsertNewRelation(((Tuple<LogicalGroupViewModel, MappingRelationViewModel>)parameter).Item1, ((Tuple<LogicalGroupViewModel, MappingRelationViewModel>)parameter).Item2),
                                parameter => CanInsertNewRelation(parameter)));
            }
        }

        private bool CanInsertNewRelation(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            // Nullable annotations do not change the runtime tuple type, so this cast matches the
            // tuple the command passes; both items must be non-null.
            var target = parameter as Tuple<LogicalGroupViewModel?, MappingRelationViewModel?>;
            if (target != null && target.Item1 != null && target.Item2 != null) { return true; }

            return false;
        }

        /// <summary>
        /// Inserts a new relation at the position of beforeItem, pushing that row and later rows
        /// down by one, and selects it. Example: with beforeItem at index 3, the new relation lands
        /// at 3 and beforeItem moves to 4.
        /// </summary>
        public void InsertNewRelation(LogicalGroupViewModel logicalGroupViewModel, MappingRelationViewModel beforeItem)
        {
            var logicalGroup = logicalGroupViewModel.LogicalGroupModel;
            var index = logicalGroup.MappingRelationModelList.IndexOf(beforeItem.Model);
            var model = mLogicalGroupManager.InsertNewMappingRelation(index, logicalGroup);

            // The lookup runs in CurrentLogicalGroup, so the passed group is expected to be the
            // current one for the selection to find the new row.
            var selected = CurrentLogicalGroup.MappingRelationsViewModelList.Where(x => x.Model == model).FirstOrDefault();
            SelectedMappingRelations = new BindingList<MappingRelationViewModel>() { selected };
        }

        private Vector.WinFormsMvvm.ICommand? mCutMappingRelationCommand;
        public Vector.WinFormsMvvm.ICommand CutMappingRelationCommand
        {
            get
            {
                return
                    mCutMappingRelationCommand ??
                        (mCutMappingRelationCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => CutMappingRelation(((Tuple<LogicalGroupViewModel, IList<MappingRelationViewModel>>)parameter).Item1, ((Tuple<LogicalGroupViewModel, IList<MappingRelationViewModel>>)parameter).Item2),
                                parameter => CanCutMappingRelation(parameter)));
            }
        }
        /// <summary>
        /// Needs a tuple with a group and at least one relation, the same rule as for delete.
        /// </summary>
        private bool CanCutMappingRelation(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            var paramTupel = parameter as Tuple<LogicalGroupViewModel, IList<MappingRelationViewModel>>;
            if (paramTupel != null && paramTupel.Item1 != null && paramTupel.Item2.Count > 0) { return true; }

            return false;
        }
        /// <summary>
        /// Keeps the passed list itself, not a copy, as the local clipboard. The relations are only
        /// removed, whereas delete calls RemoveAndDisposeMappingRelations, so their models stay
        /// available for a later paste.
        /// </summary>
        public void CutMappingRelation(LogicalGroupViewModel logicalGroup, IList<MappingRelationViewModel> relationsToCut)
        {
            // store the selected mapping relations to the local clipboard
            mCopiedMappingRelations = relationsToCut;

            // remove mapping relation
            mLogicalGroupManager.RemoveMappingRelations(logicalGroup.LogicalGroupModel, relationsToCut);
        }

        /// <summary>
        /// Local clipboard shared by cut, copy and paste. It is null until the first cut or copy
        /// and is emptied by a local paste, after which paste reads the system clipboard.
        /// </summary>
        private IList<MappingRelationViewModel> mCopiedMappingRelations;
        private Vector.WinFormsMvvm.ICommand? mCopyMappingRelationCommand;
        public Vector.WinFormsMvvm.ICommand CopyMappingRelationCommand
        {
            get
            {
                return
                    mCopyMappingRelationCommand ??
                        (mCopyMappingRelationCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => CopyMappingRelation((IList<MappingRelationViewModel>)parameter),
                                parameter => CanCopyMappingRelation(parameter)));
            }
        }

        /// <summary>
        /// Enabled for any non-empty relation list.
        /// </summary>
        private bool CanCopyMappingRelation(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            if (parameter is IList<MappingRelationViewModel> && ((IList<MappingRelationViewModel>)parameter).Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copy only stores the reference; relations are built from the stored models when paste
        /// runs.
        /// </summary>
        public void CopyMappingRelation(IList<MappingRelationViewModel> relationsToCopy)
        {
            // store the selected mapping relations to the local clipboard
            mCopiedMappingRelations = relationsToCopy;
        }

        private Vector.WinFormsMvvm.ICommand? mPasteCommand;
        public Vector.WinFormsMvvm.ICommand PasteCommand
        {
            get
            {
                return
                    mPasteCommand ??
                        (mPasteCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => Paste(((Tuple<LogicalGroupViewModel, MappingRelationViewModel, GridColumn>)parameter).Item1, ((Tuple<LogicalGroupViewModel, MappingRelationViewModel, GridColumn>)parameter).Item2, ((Tuple<LogicalGroupViewModel, MappingRelationViewModel, GridColumn>)parameter).Item3),
                                parameter => CanPaste(parameter)));
            }
        }

        /// <summary>
        /// Needs the three-item tuple and pasteable data; the relation item may be null, which
        /// means pasting at the end.
        /// </summary>
        private bool CanPaste(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            if (parameter is Tuple<LogicalGroupViewModel, MappingRelationViewModel, GridColumn> &&
                IsPasteDataAvailable())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check if SSIs from the local copy list or from the windows clipboard are available for paste
        /// </summary>
        /// <returns>true if an SSI is available for a possible paste else false if the local copy list or the windows clipboard are empty</returns>
        private bool IsPasteDataAvailable()
        {
            // check for a local copy list
            bool available = mCopiedMappingRelations != null && mCopiedMappingRelations.Count > 0;

            // The local list takes precedence; the system clipboard format is queried only when
            // the local list is empty.
            if (available == false)
            {
                // paste can be executed as well if the clipboard contains valid symbols
                available = DataExchangeClient.IsSupportedDropFormat(JaldaNex.DataExchange.Clipboard.ExtractTransferFormat());
            }

            return available;
        }

        /// <summary>
        /// Inserts before beforeItem, or at the end when beforeItem is null, and selects what was
        /// pasted.
        /// </summary>
        public void Paste(LogicalGroupViewModel logicalGroupViewModel, MappingRelationViewModel beforeItem, GridColumn targetColumn)
        {
            var logicalGroup = logicalGroupViewModel.LogicalGroupModel;
            var index = logicalGroup.MappingRelationModelList.Count; // per default insert at the end
            if (beforeItem != null)
            {
                index = logicalGroup.MappingRelationModelList.IndexOf(beforeItem.Model); // insert relation before the selected relation
            }

            BindingList<MappingRelationViewModel> selected = new BindingList<MappingRelationViewModel>();
            // Local relations are inserted at increasing indexes so their order is kept. Example:
            // copied X and Y with beforeItem at index 2 give X at 2 and Y at 3, and beforeItem
            // moves to 4.
            if (mCopiedMappingRelations != null && mCopiedMappingRelations.Count > 0)
            {
                // paste from local copy list
                foreach (MappingRelationViewModel m in mCopiedMappingRelations)
                {
                    // insert mapping relations to the end of the the active logical group
                    var newModel = mLogicalGroupManager.InsertNewMappingRelation(index, logicalGroup, m.Model);
                    index++;
                    selected.Add(CurrentLogicalGroup.MappingRelationsViewModelList.Where(x => x.Model == newModel).FirstOrDefault());
                }
                // Clear acts on the list object that cut or copy received, so that list is emptied
                // as well, and the next paste falls back to the system clipboard.
                mCopiedMappingRelations.Clear();
            }
            else
            {
                // paste SSI items from system clipboard
                DataExchangeClient droppedData = new DataExchangeClient();
                JaldaNex.DataExchange.Clipboard.Paste(droppedData);
                // With a beforeItem, each symbol is written into that existing relation's column
                // when the types fit, so with several symbols the last fitting one remains and
                // nothing is selected. Without a beforeItem, each symbol becomes a new relation at
                // the end with the other side null. Columns other than the popup columns ignore
                // the symbol.
                foreach (SymbolSelectionItem ssi in droppedData.DroppedSymbols)
                {
                    // Stays null when an existing relation was edited, which keeps that relation
                    // out of the selection below.
                    IMappingRelationModel newModel = null;

                    // in this case paste our insert new as source
                    if (targetColumn.FieldName == "SourcePopupListEditValue")
                    {
                        if (beforeItem != null)
                        {
                            var relation = beforeItem;
                            if (CanCopySymbolToRelation(ssi, relation))
                            {
                                relation.SourceSsi = ssi;
                            }
                        }
                        else
                        {
                            newModel = mLogicalGroupManager.InsertNewMappingRelation(index, logicalGroup, ssi, null);
                        }
                    }
                    else if (targetColumn.FieldName == "DestPopupListEditValue")
                    {
                        if (beforeItem != null)
                        {
                            var relation = beforeItem;
                            if (CanCopySymbolToRelation(ssi, relation))
                            {
                                relation.DestSsi = ssi;
                            }
                        }
                        else
                        {
                            newModel = mLogicalGroupManager.InsertNewMappingRelation(index, logicalGroup, null, ssi);
                        }
                    }

                    // Preselect the pasted lines
                    if (beforeItem == null && newModel != null)
                    {
                        // Advancing the index places each further new row after the previous one.
                        index++;
                        selected.Add(CurrentLogicalGroup.MappingRelationsViewModelList.Where(x => x.Model == newModel).FirstOrDefault());
                    }
                }
            }
            SelectedMappingRelations = selected;
        }

        /// <summary>
        /// Same rule as in CanAssignSymbol: eNone takes any item, a namespace mapping takes only
        /// namespace items, and a symbol mapping takes only non-namespace items.
        /// </summary>
        private bool CanCopySymbolToRelation(SymbolSelectionItem ssi, MappingRelationViewModel relation)
        {
            if (relation.MappingType == MappingTypes.eNone ||
                (relation.MappingType == MappingTypes.eNamespaceMapping && ssi.ItemType == SymbolItemType.eNamespace) ||
                (relation.MappingType == MappingTypes.eSymbolMapping && ssi.ItemType != SymbolItemType.eNamespace))
            {
                return true;
            }
            return false;
        }

        private Vector.WinFormsMvvm.ICommand? mDeactivateCommand;
        public Vector.WinFormsMvvm.ICommand DeactivateCommand
        {
            get
            {
                return
                    mDeactivateCommand ??
                        (mDeactivateCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => Deactivate((IList<MappingRelationViewModel>)parameter),
                                parameter => CanDeactivate(parameter)));
            }
        }

        /// <summary>
        /// Enabled when at least one relation in the list is active; an empty list, or one holding
        /// only inactive relations, disables it.
        /// </summary>
        private bool CanDeactivate(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            if (parameter is IList<MappingRelationViewModel>)
            {
                foreach (MappingRelationViewModel m in (IList<MappingRelationViewModel>)parameter)
                {
                    if (m.Active == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the model flag directly and, unlike Activate, does not trigger revalidation.
        /// </summary>
        public void Deactivate(IList<MappingRelationViewModel> relationsToDeactivate)
        {
            foreach (MappingRelationViewModel m in relationsToDeactivate)
            {
                m.Model.Active = false;
            }
        }

        private Vector.WinFormsMvvm.ICommand? mActivateCommand;
        public Vector.WinFormsMvvm.ICommand ActivateCommand
        {
            get
            {
                return
                    mActivateCommand ??
                        (mActivateCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => Activate((IList<MappingRelationViewModel>)parameter),
                                parameter => CanActivate(parameter)));
            }
        }

        /// <summary>
        /// Enabled when at least one relation in the list is inactive.
        /// </summary>
        private bool CanActivate(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            if (parameter is IList<MappingRelationViewModel>)
            {
                foreach (MappingRelationViewModel m in (IList<MappingRelationViewModel>)parameter)
                {
                    if (m.Active == false)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Activate(IList<MappingRelationViewModel> relationsToActivate)
        {
            foreach (MappingRelationViewModel m in relationsToActivate)
            {
                m.Model.Active = true;
            }
            // revalidate mappings to display validation error msg when active == true
            mValidationService.Validate(ValidationDisplayDepth.eMappingRelation, false);
        }

        private Vector.WinFormsMvvm.ICommand? mDeactivateAllInvalidRelationsCommand;
        public Vector.WinFormsMvvm.ICommand DeactivateAllInvalidRelationsCommand
        {
            get
            {
                return
                    mDeactivateAllInvalidRelationsCommand ??
                        (mDeactivateAllInvalidRelationsCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => DeactivateAllInvalidRelations(parameter),
                                parameter => CanDeactivateAllInvalidRelations(parameter)));
            }
        }

        /// <summary>
        /// Ignores the parameter; only the measurement and PEX flags decide.
        /// </summary>
        private bool CanDeactivateAllInvalidRelations(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }
            return true;
        }

        /// <summary>
        /// Works only on the current logical group, and not at all when there is none or it is
        /// inactive. A relation is switched off only when it is active and its model validator
        /// reports invalid; inactive relations are left alone.
        /// </summary>
        public void DeactivateAllInvalidRelations(object parameter)
        {
            if (CurrentLogicalGroup == null || CurrentLogicalGroup.Active == false) { return; }

            foreach (MappingRelationViewModel m in CurrentLogicalGroup.MappingRelationsViewModelList)
            {
                if (m.Active == true && m.Model.Validator.IsValid == false)
                {
                    // Set through the view model here, whereas Deactivate writes the model flag.
                    m.Active = false;
                }
            }

            // revalidate mappings to display validation error msg when active == true
            mValidationService.Validate(ValidationDisplayDepth.eMappingRelation, false);
        }

        private Vector.WinFormsMvvm.ICommand? mAddSymbolCommand;
        /// <summary>
        /// Parameter is an object[4]: the selectable symbol types, the logical group, the target
        /// relation or null, and the grid column.
        /// </summary>
        public Vector.WinFormsMvvm.ICommand AddSymbolCommand
        {
            get
            {
                return
                    mAddSymbolCommand ??
                        (mAddSymbolCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => AddSymbol((SymbolTypes)((object[])parameter)[0], ((LogicalGroupViewModel)((object[])parameter)[1]), ((MappingRelationViewModel)((object[])parameter)[2]), ((GridColumn)((object[])parameter)[3])),
                                parameter => CanAddSymbol(parameter)));
            }
        }

        /// <summary>
        /// Returns false for a column other than the two popup columns, and for a symbol-mapping
        /// target offered exactly eNamespace. A namespace-mapping target is also refused when the
        /// types include the function or function prototype bit, or, in CANoe, when they are
        /// exactly physical constants or system variables; other parameters yield true. Example: a
        /// namespace mapping offered eFunction | eNamespace is refused because of the function bit.
        /// </summary>
        private bool CanAddSymbol(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            var arrayParam = parameter as object[];
            if (arrayParam != null && arrayParam.Length == 4 &&
                arrayParam[0] is SymbolTypes && arrayParam[1] is LogicalGroupViewModel)
            {
                if (arrayParam[2] is MappingRelationViewModel || arrayParam[2] == null)
                {
                    if (arrayParam[3] is GridColumn)
                    {
                        string fieldName = ((GridColumn)arrayParam[3]).FieldName;
                        if (fieldName != "SourcePopupListEditValue" && fieldName != "DestPopupListEditValue")
                        {
                            return false;
                        }
                        var target = arrayParam[2] as MappingRelationViewModel;
                        SymbolTypes selectableSymbolTypes = (SymbolTypes)arrayParam[0];
                        if (target != null)
                        {
                            // This is an equality test, not a bit test, so a type set that
                            // combines namespaces with other kinds is still allowed on a symbol
                            // mapping.
                            if ((target.MappingType == MappingTypes.eSymbolMapping) &&
                                (selectableSymbolTypes == SymbolTypes.eNamespace))
                            {
                                return false;
                            }
                            else if (target.MappingType == MappingTypes.eNamespaceMapping)
                            {
                                if ((selectableSymbolTypes & SymbolTypes.eFunction) == SymbolTypes.eFunction ||
                                    (selectableSymbolTypes & SymbolTypes.eFunctionPrototype) == SymbolTypes.eFunctionPrototype)
                                {
                                    // only symbols or namespaces in namespace mapping 
                                    return false;
                                }
                                else if (mIsCANoe)
                                {
                                    // only namespaces
                                    if (selectableSymbolTypes == SymbolTypes.ePhysicalConstant ||
                                        selectableSymbolTypes == SymbolTypes.eSysVar)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // a target is optional
            return true;
        }

        /// <summary>
        /// Shows the symbol selection dialog and defers the work to a callback that captures the
        /// group, target and column; nothing changes until the dialog hands back a selection.
        /// </summary>
        public void AddSymbol(SymbolTypes selectableSymbolTypes,
                              LogicalGroupViewModel logicalGroupViewModel,
                              MappingRelationViewModel target,
                              GridColumn targetColumn)
        {
            Action<System.Collections.IEnumerable> callback = delegate (System.Collections.IEnumerable selection)
            {
                OnApplySymbolSelection(selection, logicalGroupViewModel, target, targetColumn);
            };
            mDialogService.ShowSymbolSelectionDialog(selectableSymbolTypes, callback);
        }

        /// <summary>
        /// With no target, the first non-null item creates one new relation at the end of the group
        /// and selects it. The target then refers to that relation, so later items overwrite the
        /// same column. Example: three symbols chosen without a target give one new relation
        /// holding the third symbol.
        /// </summary>
        private void OnApplySymbolSelection(System.Collections.IEnumerable symbSelItems,
                                            LogicalGroupViewModel logicalGroupViewModel,
                                            MappingRelationViewModel? target,
                                            GridColumn targetColumn)
        {
            foreach (SymbolSelectionItem ssi in symbSelItems)
            {
                if (ssi != null)
                {
                    if (target == null)
                    {
                        // add new symbol in a selected logical group without current relation
                        var logicalGroup = logicalGroupViewModel.LogicalGroupModel;
                        var model = mLogicalGroupManager.AddNewMappingRelation(logicalGroup);
                        // Found in CurrentLogicalGroup by model reference, so the dialog's group
                        // is expected to be the current one.
                        target = CurrentLogicalGroup.MappingRelationsViewModelList.Where(x => x.Model == model).FirstOrDefault();
                        SelectedMappingRelations = new BindingList<MappingRelationViewModel>() { target };
                    }
                    if (targetColumn.FieldName == "SourcePopupListEditValue")
                    {
                        target.SourceSsi = ssi;
                    }
                    else if (targetColumn.FieldName == "DestPopupListEditValue")
                    {
                        target.DestSsi = ssi;
                    }
                }
            }
        }

        private Vector.WinFormsMvvm.ICommand? mDeleteMappingRelationsCommand;
        public Vector.WinFormsMvvm.ICommand DeleteMappingRelationsCommand
        {
            get
            {
                // Parameter is a tuple of the logical group and the relations to delete.
                return
                    mDeleteMappingRelationsCommand ??
                        (mDeleteMappingRelationsCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => DeleteMappingRelations(((Tuple<LogicalGroupViewModel, IList<MappingRelationViewModel>>)parameter).Item1, ((Tuple<LogicalGroupViewModel, IList<MappingRelationViewModel>>)parameter).Item2),
                                parameter => CanDeleteMappingRelations(parameter)));
            }
        }

        private bool CanDeleteMappingRelations(object parameter)
        {
            if (MeasurementIsRunning || mIsCANoePEX) { return false; }

            var paramTupel = parameter as Tuple<LogicalGroupViewModel, IList<MappingRelationViewModel>>;
            if (paramTupel != null && paramTupel.Item1 != null && paramTupel.Item2.Count > 0) { return true; }

            return false;
        }

        /// <summary>
        /// Chooses the row to select from the position of the last relation in the passed list,
        /// then removes and disposes the relations. If that relation is the last row of a longer
        /// list, the previous row is chosen; otherwise the next row is. Example: with rows 0 to 4,
        /// deleting [1, 2] selects row 3, and deleting [4] also selects row 3.
        /// </summary>
        public void DeleteMappingRelations(LogicalGroupViewModel logicalGroup, IList<MappingRelationViewModel> relationsToDelete)
        {
            // save the current index in the current logical group
            var index = logicalGroup.MappingRelationsViewModelList.IndexOf(relationsToDelete[relationsToDelete.Count - 1]);

            // calc new Index
            var newIndex = 0;
            // A group with a single row keeps index 0, so the selection holds that row's view
            // model as taken before removal.
            if ((index == 0) && (index == (logicalGroup.MappingRelationsViewModelList.Count - 1)))
            {
                newIndex = index;
            }
            else if (index == (logicalGroup.MappingRelationsViewModelList.Count - 1))
            {
                newIndex = index - 1;
            }
            else
            {
                newIndex = index + 1;
            }
            // Captured before removal, because indexes shift once the relations are gone.
            var target = new BindingList<MappingRelationViewModel>() { logicalGroup.MappingRelationsViewModelList[newIndex] };

            // remove mapping relation
            mLogicalGroupManager.RemoveAndDisposeMappingRelations(logicalGroup.LogicalGroupModel, relationsToDelete);

            // select the item in the current logical group that should be selected before = amount of del relations after the current index
            SelectedMappingRelations = target;
        }

        private Vector.WinFormsMvvm.ICommand? mCallFormulaAssistantCommand;
        public Vector.WinFormsMvvm.ICommand ShowFormulaAssistantCommand
        {
            get
            {
                return
                    mCallFormulaAssistantCommand ??
                        (mCallFormulaAssistantCommand = new Vector.WinFormsMvvm.RelayCommand(
                                parameter => ShowFormulaAssistant((MappingRelationViewModel)parameter),
                                parameter => CanShowFormulaAssistant(parameter)));
            }
        }

        /// <summary>
        /// Enabled only for a relation whose model allows factor and offset, and only when neither
        /// a running measurement nor the PEX flag blocks it.
        /// </summary>
        private bool CanShowFormulaAssistant(object parameter)
        {
            if (!MeasurementIsRunning && !mIsCANoePEX && parameter is MappingRelationViewModel)
            {
                var param = parameter as MappingRelationViewModel;
                if (param != null)
                {
                    return param.Model.CanUseFactorOffset;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the formula dialog on the relation's model rather than on the view model.
        /// </summary>
        public void ShowFormulaAssistant(MappingRelationViewModel parameter)
        {
            mDialogService.ShowFormulaDialog(parameter.Model);
        }
    }
}
