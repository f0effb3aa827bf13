/*
 * Carries out the tree-list commands for start values and groups, and handles the symbol popup
 * editor's clipboard, the symbol selection dialog, cell tooltips and disposal. Commands change the
 * model's flat StartValues list through mModel, where a group entry is followed by its children,
 * and mTreeList shows that list. Most structural commands save the tree's view state and lock node
 * reloading while the list changes, then unlock, restore the state, select the affected entries
 * and call SetModified. Symbols chosen in the selection dialog become presenters, which reach
 * ExecInsertSymbolCmd through an InsertSymbolCmd run by mCommandManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using COMdbLib;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using JaldaNex.DataExchange;
using JaldaNex.StartValues.Helpers;
using Clipboard = JaldaNex.DataExchange.Clipboard;
using SymbolTypes = Vector.SymbolSelection.Controls.SymbolTypes;
using JaldaNex.StartValues.ImportExport;
using JaldaNex.StartValues.Model;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValuesService;
using JaldaNex.StartValues.Helpers.DataExchange;
using JaldaNex.StartValues.Properties;
using Vector.SymbolAccess;
using Vector.PopupList.Editors;
using Vector.PopupList.Data;
using JaldaNex.StartValues.Helpers.Commands;
using Vector.SymbolSelection.Controls;

namespace JaldaNex.StartValues.GUI
{
    public partial class MainStartValuesControl : UserControl, IStartValueObserver, ITreeListCommandHandler
    {
        #region ITreeListCommandHandler Members

        /// <summary>
        /// Entries are handled in the dictionary's enumeration order. A group is moved together
        /// with its children so that they still follow it. A plain entry joins the target's parent
        /// and goes before the target.
        /// </summary>
        public void ExecMoveCmd(StartValuePresenter targetData, Dictionary<int, StartValuePresenter> startValueList, bool moveAtEnd)
        {
            // The view state is saved before the list changes so that LoadState can reapply it
            // afterwards.
            TreeListViewState treeListViewState = new TreeListViewState(mTreeList);
            treeListViewState.SaveState();

            mTreeList.BeginUpdate();
            mTreeList.LockReloadNodes();
            foreach (StartValuePresenter startValue in startValueList.Values)
            {
                if (startValue.IsGroup)
                {
                    if (moveAtEnd)
                    {
                        MoveDataToBehindTarget(startValue, targetData);
                        List<StartValuePresenter> startValuesOfGroup = GetStartValuesOfGroup(startValue);

                        // Going from last child to first, each placed behind the group, keeps the
                        // children's order: for group G with children a, b and target T, the steps
                        // give T G, then T G b, then T G a b.
                        for (int index = startValuesOfGroup.Count - 1; index >= 0; --index)
                            MoveDataToBehindTarget(startValuesOfGroup[index], startValue);
                    }
                    else
                    {
                        MoveDataToBeforeTarget(startValue, targetData);
                        List<StartValuePresenter> startValuesOfGroup = GetStartValuesOfGroup(startValue);

                        // Placing each child before the target in forward order gives G a b T, so
                        // the children still follow their group.
                        foreach (StartValuePresenter childData in startValuesOfGroup)
                            MoveDataToBeforeTarget(childData, targetData);
                    }
                }
                else
                {
                    // The parent is set before the move so the entry belongs to the target's group
                    // at its new position.
                    startValue.Parent = targetData.Parent;
                    MoveDataToBeforeTarget(startValue, targetData);
                }
            }
            // Reloading is unlocked before LoadState so the saved state is applied to the tree as
            // it stands after the move.
            mTreeList.UnlockReloadNodes();

            treeListViewState.LoadState();
            mTreeList.EndUpdate();

            SelectStartValues(startValueList.Values.ToList());
            mModel.SetModified();
        }

        public void ExecInsertSymbolCmd(StartValuePresenter targetData, List<StartValuePresenter> startValueList)
        {
            TreeListViewState treeListViewState = new TreeListViewState(mTreeList);
            treeListViewState.SaveState();

            mTreeList.BeginUpdate();
            mTreeList.LockReloadNodes();

            // By default the new symbols go at the target's position in the flat list.
            int insertIndex = mModel.StartValues.IndexOf(targetData);

            StartValuePresenter startValueParesenter = null;
            // For a group that has children, the insert position becomes its first child, so new
            // symbols head the group's child block. For an empty group the index stays at the
            // group itself.
            if (targetData.IsGroup)
            {
                List<StartValuePresenter> startValuesOfGroup = GetStartValuesOfGroup(targetData);

                if (startValuesOfGroup.Count > 0)
                {
                    startValueParesenter = startValuesOfGroup[0];
                    insertIndex = mModel.StartValues.IndexOf(startValueParesenter);
                }
            }

            // Inserting from last to first at one fixed index keeps the list's order: for [x, y]
            // at index 5, y goes in first and x then goes in front of it.
            for (int index = startValueList.Count - 1; index >= 0; --index)
                mModel.StartValues.Insert(insertIndex, startValueList[index]);

            mTreeList.UnlockReloadNodes();

            treeListViewState.LoadState();
            mTreeList.EndUpdate();

            SelectStartValues(startValueList);
            mModel.SetModified();
        }

        /// <summary>
        /// Copies are created, not moved, and only the new top-level items are collected for
        /// selection. Group copies keep the source's comment, name text and active flag. Copied
        /// plain entries take the target's parent.
        /// </summary>
        public void ExecCopyCmd(StartValuePresenter targetData, Dictionary<int, StartValuePresenter> startValueList, bool copyAtEnd)
        {
            TreeListViewState treeListViewState = new TreeListViewState(mTreeList);
            treeListViewState.SaveState();
            mTreeList.LockReloadNodes();

            List<StartValuePresenter> copiedStartValues = new List<StartValuePresenter>();

            foreach (StartValuePresenter startValue in startValueList.Values)
            {
                if (startValue.IsGroup)
                {
                    // The index is read anew for each group because earlier insertions can shift
                    // the target.
                    int insertIndex = copyAtEnd ? -1 : mModel.StartValues.IndexOf(targetData);

                    StartValuePresenter copiedGroup = StartValuePresenter.CreateGroupPresenter(mController, startValue.Comment, startValue.Name.Text, startValue.Active);
                    InsertGroup(copiedGroup, insertIndex);
                    copiedStartValues.Add(copiedGroup);

                    List<StartValuePresenter> startValuesOfGroup = GetStartValuesOfGroup(startValue);

                    // Children are copied from last to first, and each copy is parented to the new
                    // group before it is inserted relative to it.
                    for (int index = startValuesOfGroup.Count - 1; index >= 0; --index)
                    {
                        StartValuePresenter copiedChild = StartValuePresenter.CreateCopiedPresenter(mController, startValuesOfGroup[index], false);
                        copiedChild.Parent = copiedGroup;
                        InsertStartValue(copiedChild, copiedGroup);
                    }
                }
                else
                {
                    StartValuePresenter copiedStartValue = StartValuePresenter.CreateCopiedPresenter(mController, startValue, false);
                    copiedStartValue.Parent = targetData.Parent;
                    copiedStartValues.Add(copiedStartValue);

                    InsertStartValue(copiedStartValue, targetData);
                }
            }

            mTreeList.UnlockReloadNodes();

            treeListViewState.LoadState();

            // Copied groups and top-level copies are selected. Children copied into a group are
            // not in this list.
            SelectStartValues(copiedStartValues);
            mModel.SetModified();
        }

        /// <summary>
        /// Entries are pasted in list order. A group entry switches on group mode and remembers its
        /// ID and presenter. Each following plain entry whose ParentID matches that ID is added to
        /// that group. The first plain entry with another ParentID ends group mode until the next
        /// group, and it and later plain entries are inserted at the target instead. Example: [G(ID
        /// 7), a(7), b(7), c(3)] puts a and b into G and c at the target.
        /// </summary>
        public void ExecPasteCmd(StartValuePresenter targetData, List<StartValuePresenter> startValueList)
        {
            bool pasteIntoGroup = false;
            int groupID = -1;
            StartValuePresenter parent = null;

            mTreeList.BeginUpdate();

            foreach (StartValuePresenter startValue in startValueList)
            {
                if (!startValue.IsGroup)
                {
                    // Once group mode ends it stays off, even if later entries match the
                    // remembered ID again.
                    if (pasteIntoGroup && startValue.ParentID != groupID)
                        pasteIntoGroup = false;

                    if (pasteIntoGroup)
                    {
                        // paste start value into group
                        startValue.Parent = parent;
                        AddStartValueToGroup(startValue, parent, true);
                    }
                    else
                    {
                        // paste StartValue outside group
                        // An emptied list first gets a group for the entry, as ExecRemoveCmd does.
                        if (targetData == null && mModel.StartValues.Count == 0) ExecCreateGroupCmd(0, null);
                        // Without a target, the last list entry becomes the target. Because
                        // targetData is overwritten, all later plain entries use that same entry.
                        if (targetData == null) targetData = mModel.StartValues[mModel.StartValues.Count - 1];
                        // The entry is initialized against the target before it takes over the
                        // target's parent.
                        startValue.Init(targetData);
                        startValue.Parent = targetData.Parent;
                        InsertStartValue(startValue, targetData);
                    }
                }
                else
                {
                    // paste group
                    pasteIntoGroup = true;
                    groupID = startValue.ID;
                    parent = startValue;
                    // A pasted group goes in at the target's current index.
                    InsertGroup(startValue, mModel.StartValues.IndexOf(targetData));
                }
            }

            SelectStartValues(startValueList);

            mTreeList.EndUpdate();

            mModel.SetModified();
        }

        public void ExecExportCmd(string filePath)
        {
            // The exporter writes the whole model to the given file.
            StartValueExporter exporter = new StartValueExporter(filePath, mModel);

            exporter.Export();
        }

        /// <summary>
        /// Load replaces the current content, so it first asks the user and does nothing on No.
        /// Append keeps the content and saves the view state for later. The import runs with a wait
        /// cursor and with updates and reloading suspended. The finally block always undoes these,
        /// whether the import returns early, finishes or throws.
        /// </summary>
        public void ExecImportCmd(string filePath, ImportMode mode)
        {
            // The state object is created for both modes but only saved and reloaded for Append.
            TreeListViewState treeListViewState = new TreeListViewState(mTreeList);

            if (mode.Equals(ImportMode.Load))
            {
                if (DialogResult.No == MessageBox.Show(Resources.Load_OverwriteWarning,
                                            Properties.Resources.GeneralWarning_Title, MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning))
                {
                    return;
                }
            }
            else
            {
                treeListViewState.SaveState();
            }

            StartValueImporter importer = new StartValueImporter(filePath, mode, mController, mModel);

            try
            {
                Cursor = Cursors.WaitCursor;
                mTreeList.BeginUpdate();
                mTreeList.LockReloadNodes();

                int numStartValues = importer.Import();

                // A count of zero or less is reported as an erroneous file. The return still runs
                // the finally block but skips SetModified.
                if (numStartValues <= 0)
                {
                    MessageBox.Show(string.Format(Resources.Import_ErroneousFile, filePath), Properties.Resources.GeneralWarning_Title,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            finally
            {
                mTreeList.UnlockReloadNodes();
                mTreeList.EndUpdate();
                Cursor = Cursors.Default;
            }

            if (mode.Equals(ImportMode.Append))
            {
                treeListViewState.LoadState();
                // If the import brought no group, GetFirstGroup's null result leaves focus where
                // it is.
                StartValuePresenter firstGroup = GetFirstGroup(importer.Groups);

                if (firstGroup != null)
                {
                    // set focus on name column of first imported group
                    TreeListNode node = mTreeList.FindNodeByKeyID(firstGroup.ID);
                    // The name column is focused before the node so the focus lands on the group's
                    // name cell.
                    mTreeList.FocusedColumn = mColName;
                    SetFocusedNode(node ,false);
                }
            }
            else
            {
                // After a full load every node is expanded, since no earlier view state applies.
                mTreeList.ExpandAll();
            }

            mModel.SetModified();
        }

        public void ExecResetStartValuesToInitialValuesCmd(StartValuesService.Command cmdType)
        {
            // The model reset is wrapped in an update block so the tree redraws once rather than
            // for each changed value.
            mTreeList.BeginUpdate();
            mModel.ResetStartValuesToInitialDatabaseValues(cmdType, "", true);
            mTreeList.EndUpdate();
        }

        public void ExecResetStartValuesToCurrentValuesCmd(StartValuesService.Command cmdType)
        {
            mTreeList.BeginUpdate();
            mModel.ResetStartValuesToCurrentValues(cmdType, "", true);
            mTreeList.EndUpdate();
        }

        public void ExecSetSymbolsToStartValuesCmd(StartValuesService.Command cmdType)
        {
            // The symbol-side commands go straight to the controller with no tree update block,
            // because they act on symbols rather than on the start value list.
            mController.SetStartValuesNow(cmdType, true);
        }

        public void ExecResetSymbolsToInitialValuesCmd(StartValuesService.Command cmdType)
        {
            mController.ResetSymbolValuesToInitialValuesNow(cmdType, "", true);
        }

        public void ExecExpandAllCmd()
        {
            mTreeList.ExpandAll();
        }

        public void ExecExpandSelectedCmd()
        {
            // The list can hold the same group more than once, for example when a group and its
            // child are both selected. The Expanded check makes repeats harmless.
            List<TreeListNode> nodes = GetSelectedGroupNodes();

            foreach (TreeListNode node in nodes)
            {
                if (!node.Expanded)
                    node.Expanded = true;
            }
        }

        public void ExecCollapseAllCmd()
        {
            mTreeList.CollapseAll();
        }

        public void ExecCollapseSelectedCmd()
        {
            List<TreeListNode> nodes = GetSelectedGroupNodes();

            foreach (TreeListNode node in nodes)
            {
                if (node.Expanded)
                    node.Expanded = false;
            }
        }

        /// <summary>
        /// For each selected node, a group node is taken as it is and a plain entry contributes its
        /// parent group node. Entries without a parent node add nothing, and duplicates are not
        /// removed.
        /// </summary>
        private List<TreeListNode> GetSelectedGroupNodes()
        {
            List<TreeListNode> nodes = new List<TreeListNode>();

            foreach (TreeListNode node in mTreeList.Selection)
            {
                StartValuePresenter startValue = GetStartValueFromNode(node);

                if (startValue.IsGroup)
                {
                    nodes.Add(node);
                }
                else
                {
                    TreeListNode parentNode = node.ParentNode;
                    // add the parent group node
                    if (parentNode != null)
                    {
                        nodes.Add(parentNode);
                    }
                }
            }

            return nodes;
        }

        #endregion

        private void CreateSymbolListDataProvider()
        {
            mSymbolListDataProvider = new SymbolsPopupListDataProvider(mController.IApplication);

            // The tooltip handler is attached before the provider is handed to the repository
            // item, so it is in place before the editor first uses it.
            mSymbolListDataProvider.ItemToolTipTextNeeded += mSymbolListDataProvider_ToolTipTextNeeded;
            repositoryItemPopupListEdit.DataProvider = mSymbolListDataProvider;
        }

        public void mSymbolListDataProvider_ToolTipTextNeeded(object sender, PopupListItemToolTipTextNeededEventArgs e)
        {
            // Only symbol items with a selection item get a tooltip from the controller. Other
            // items leave ToolTipText as it is.
            SymbolListItem symbolListItem = e.Item as SymbolListItem;
            if (symbolListItem != null && symbolListItem.SymbolSelectionItem != null)
            {
                e.ToolTipText = mController.GetSymbolTooltip(symbolListItem.SymbolSelectionItem);
            }
        }

        private void repositoryItemPopupListEdit_CopyToClipboard(object sender, PopupListEditClipboardEventArgs args)
        {
            if (args.Value != null  && args.Value.Item != null)
            {
                SymbolListItem symbolListItem = args.Value.Item as SymbolListItem;
                if (symbolListItem != null && symbolListItem.SymbolSelectionItem != null)
                {
                    SymbolSelectionItem symbSelItem = symbolListItem.SymbolSelectionItem;
                    // The symbol's full name goes along with the symbolic data, so the copy also
                    // carries the plain name.
                    Clipboard.CopySymbolicData(symbSelItem, null, symbSelItem.FullName);
                }
            }
        }

        private void repositoryItemPopupListEdit_PasteFromClipboard(object sender, PopupListEditClipboardEventArgs args)
        {
            // The full namespace is needed because Clipboard in this file is aliased to the
            // data-exchange clipboard.
            string dataExchangeValue = System.Windows.Forms.Clipboard.GetText();

            // A null clipboard text is turned into an empty string so the editor value is never
            // built from null.
            if (string.IsNullOrEmpty(dataExchangeValue)) 
            {
                dataExchangeValue = string.Empty;
            }

            // If the clipboard holds a supported symbolic format, the value gets both the text and
            // the resolved symbol item. If no item can be resolved, args.Value is left untouched.
            // Without such a format, the plain text becomes an item-less value.
            if (DataExchangeClient.IsSupportedDropFormat(Clipboard.ExtractTransferFormat()))
            {
                DataExchangeClient client = new DataExchangeClient(mController);
                Clipboard.Paste(client);
                SymbolSelectionItem symbolSelectionItem = client.GetItem();

                if (symbolSelectionItem != null)
                {
                    // Note: Vector.PopupList.Data.SymbolListItem must be created (and filled) before the Vector.PopupList.Editors.PopupListEditValue.
                    // Otherwise immediate binding will be failed, because binding source for repository item is not available.
                    // The PopupListEditValue sets the text of the edit control immediately during creation and finally need the SymbolListItem for proper bindings.
                    // Otherwise the updated values will not be set to the internal source.
                    SymbolListItem symbolListItem = SymbolListItem.Create(symbolSelectionItem);
                    args.Value = new PopupListEditValue(dataExchangeValue, symbolListItem);
                }
            }
            else
            {
                args.Value = new PopupListEditValue(dataExchangeValue);
            }
        }

        private void ShowSymbSelDialog(SymbolTypes selectableSymbolTypes)
        {
            // The controller may return no dialog, and then nothing is shown.
            SymbolSelectionDialog symbSel = mController.GetSymbolSelectionDialog();

            if (symbSel == null)
                return;

            symbSel.SelectableSymbolTypes = selectableSymbolTypes;
            symbSel.Options.MultiSelect = true;
            symbSel.Options.ShowSymbolsWithoutTxNode = mModel.ShowSymbolsWithoutTxNode;
            // Casting between the two bus-type enums converts by underlying value, so their
            // members must have matching numbers.
            symbSel.Options.VisibleBusTypes = (Vector.SymbolSelection.Controls.BusTypes)mModel.SignalBusFilterType;
            symbSel.Options.VisibleSignalDataTypes = mModel.SignalDataType;
            symbSel.Options.VisibleEnvVarDataTypes = mModel.EnvVarDataType;
            symbSel.Options.VisibleEnvVarAccessTypes = mModel.EnvVarAccessType;
            symbSel.Options.VisibleSysVarDataTypes = mModel.SysVarDataType;
            symbSel.Options.VisibleSysVarAccessTypes = mModel.SysVarAccessType;
            symbSel.Options.VisibleSysVarAnlyzLocalModes = mModel.SysVarAnlyzLocalMode;

            // While the modal dialog is open, each Apply inserts the current selection at once.
            // Closing with OK applies the final selection once more.
            symbSel.DialogApplied += new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);

            if (symbSel.ShowDialog() == DialogResult.OK)
            {
                SymbSelDlg_OnApply(symbSel.SelectedItems);
            }

            // The handler is removed once the dialog closes so later DialogApplied events from
            // this dialog object no longer reach this control.
            symbSel.DialogApplied -= new DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
        }

        private void SymbolSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            SymbolSelectionDialog symbolSelectionDialog = sender as SymbolSelectionDialog;
            if (symbolSelectionDialog == null)
                return;

            SymbSelDlg_OnApply(symbolSelectionDialog.SelectedItems);
        }

        private void SymbSelDlg_OnApply(System.Collections.IEnumerable symbSelItems)
        {
            // The focused node is the insert target. With no presenter behind it, nothing happens.
            DataExchangeClient client = new DataExchangeClient(mController);

            // find parent node for new inserted nodes
            TreeListNode parentNode = mTreeList.FocusedNode; ;
            StartValuePresenter parentStartValue = GetStartValueFromNode(parentNode);

            if (parentStartValue == null)
                return;

            Dictionary<int, StartValuePresenter> startValues = new Dictionary<int, StartValuePresenter>();

            // Every selected item is passed to the client between the start and end calls, and
            // only then is the client asked how the drop should be treated.
            client.DataProcessingStarting();
            foreach (SymbolSelectionItem symbSelItem in symbSelItems)
            {
                client.ProcessSymbolicInfo(symbSelItem, null, null, IntPtr.Zero);
            }

            client.DataProcessingEnded();

            if (client.DropSymbolsAsNewStartValues)
            {
                mTreeList.BeginUpdate();
                // Each early return after BeginUpdate calls EndUpdate first so the tree is not
                // left frozen.
                if (false == client.IsValidDropTarget())
                {
                    mTreeList.EndUpdate();
                    return;
                }

                List<StartValueBaseDataExchange> dropData = client.GetDropData();

                int tempID = -1;
                foreach (StartValueBaseDataExchange item in dropData)
                {
                    if (item is StartValueDataExchange)
                    {
                        SymbolSelectionItem symbSelItem = (item as StartValueDataExchange).SymbolSelectionItem;

                        if (symbSelItem != null)
                        {
                            // The new symbol goes into the focused group, or into the focused
                            // entry's group if a plain entry has focus.
                            StartValuePresenter startValueParent = parentStartValue.IsGroup ? parentStartValue : parentStartValue.Parent;
                            // set tempID to distinguish each symbol as unique in dictionary
                            StartValuePresenter startValue = StartValuePresenter.CreateSymbolPresenterFromSymbSelItem(mController, startValueParent, symbSelItem);
                            // Negative temporary keys keep each new presenter unique in the
                            // dictionary: three symbols get the keys -1, -2 and -3.
                            startValues.Add(tempID--, startValue);
                        }
                    }
                }

                foreach (StartValuePresenter startValuePresenter in startValues.Values)
                {
                    PopupListEditValue psSource = startValuePresenter.Name;

                    if (psSource != null && psSource.Item != null)
                    {
                        // Only names that resolved to a popup list item are added to the symbol
                        // MRU list.
                        AddToSymbolMRUList(psSource);
                    }
                }

                if (startValues.Count <= 0)
                {
                    mTreeList.EndUpdate();
                    return;
                }
                // The focused presenter is the command's target, so ExecInsertSymbolCmd places the
                // symbols at it or at the head of its group.
                InsertSymbolCmd cmd = new InsertSymbolCmd(this, parentStartValue, startValues.Values.ToList());
                mCommandManager.ExecuteCommand(cmd);
                mTreeList.EndUpdate();
                // Keyboard focus returns to this control after the dialog-driven insert.
                Focus();
            }
        }

        private void mToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == mTreeList)
            {
                // A hint is only built for an actual cell under the mouse pointer in the tree
                // list.
                TreeListHitInfo hi = mTreeList.CalcHitInfo(e.ControlMousePosition);

                if (hi != null && hi.Column != null && hi.HitInfoType == HitInfoType.Cell)
                {
                    string hintText = GetCellHintText(hi);

                    StartValuePresenter startValue = GetStartValueFromNode(hi.Node);
                    int modelElementHandle = GetModelElementHandle(hi.Column);
                    // For a cell the validator reports errors on, the method returns without
                    // setting e.Info, so the hint text is not shown there.
                    if (startValue != null && mModel.GUIValidator.General.HasErrors(startValue, modelElementHandle))
                    {
                        return;
                    }

                    if (!string.IsNullOrEmpty(hintText))
                    {
                        e.Info = new ToolTipControlInfo(new TreeListCellToolTipInfo(hi.Node, hi.Column, "cell"), hintText);
                    }
                }
            }
        }

        /// <summary>
        /// Only the symbol-type and name columns have hint text: the entry's ObjectToolTip. Other
        /// columns, and nodes without a presenter, give an empty string.
        /// </summary>
        private string GetCellHintText(TreeListHitInfo hitInfo)
        {
            TreeListColumn column = hitInfo.Column;
            StartValuePresenter startValue = GetStartValueFromNode(hitInfo.Node);

            if (startValue == null)
                return string.Empty;

            if (column == mColSymbolType ||
                column == mColName)
            {
                return startValue.ObjectToolTip;
            }

            return string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            // OnDispose runs first, then the designer's components are released, and the base
            // class finishes last.
            OnDispose(disposing);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
