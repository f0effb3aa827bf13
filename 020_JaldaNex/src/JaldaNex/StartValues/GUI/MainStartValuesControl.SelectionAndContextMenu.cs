/*
 * Turns the tree-list selection into sets of StartValuePresenter objects and wraps them in
 * exchange objects for remove, cut and copy commands, which mCommandManager runs. It also sets
 * which toolbar and context-menu items are enabled or visible, based on the selection, the
 * measurement state and the controller's mode flags. Drag-and-drop checks, import, node sorting
 * and group creation are handled here too. The selection pipeline runs in a fixed order:
 * GetSelectedPresenterDictionary, then GetExchangeDataDictionaryFromPresenterDictionary, then
 * GetExchangeDataList. Each step returns false when it produced nothing, and the caller then
 * stops. All of this shares mTreeList, mModel.StartValues, mCommandManager and mController.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using JaldaNex;
using Vector.PopupList;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;
using JaldaNex.DataExchange;
using Vector.PopupList.Utils;
using JaldaNex.StartValues.Model;
using JaldaNex.StartValues.Helpers.Commands;
using JaldaNex.StartValuesService;
using JaldaNex.StartValues.Helpers.DataExchange;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValues.Helpers;
using Vector.SymbolSelection.Controls;
using JaldaNex.StartValues.Properties;
using SymbolTypes = Vector.SymbolSelection.Controls.SymbolTypes;


namespace JaldaNex.StartValues.GUI
{
    public partial class MainStartValuesControl : UserControl, IStartValueObserver, ITreeListCommandHandler
    {
        #region take over data into controls
        /// <summary>
        /// take over start values to model
        /// </summary>
        /// <returns></returns>
        internal List<IStartValue> GetSelectedStartValues(string groupName, bool onlyActiveStartValues)
        {
            // Presenters are collected first and filtered afterwards, so a value selected both
            // directly and through its group ends up in the result only once.
            List<IStartValue> selectedStartValues = new List<IStartValue>();

            // Keyed by presenter ID: CollectSelectedStartValues checks ContainsKey before Add,
            // which stops a duplicate key from throwing.
            Dictionary<int, StartValuePresenter> selectedPresenter = new Dictionary<int, StartValuePresenter>();

            StartValuePresenter data;
            foreach (TreeListNode node in mTreeList.Selection)
            {
                data = GetStartValueFromNode(node);
                // New-line placeholder rows carry no start value and are skipped before
                // collection.
                if (!data.IsNewLine)
                {
                    CollectSelectedStartValues(selectedPresenter, data);
                }
            }

            string currentGroupName;
            bool currentGroupIsActive;
            foreach (StartValuePresenter startValuePresenter in selectedPresenter.Values)
            {
                currentGroupName = startValuePresenter.Parent.Name.Text;
                // A value counts as active only when both its parent group and the value itself
                // are active.
                currentGroupIsActive = startValuePresenter.Parent.Active && startValuePresenter.Active;
                // The flag picks one of two disjoint sets rather than "active" versus "all". With
                // a group that is active and a value that is inactive, the value is returned for
                // onlyActiveStartValues false and dropped for true.
                if (onlyActiveStartValues && (currentGroupIsActive == true))
                {
                    // A null or empty groupName accepts values from any group; otherwise the
                    // parent's name text must match exactly.
                    if (string.IsNullOrEmpty(groupName) ||
                        (!string.IsNullOrEmpty(groupName) && currentGroupName == groupName))
                    {
                        selectedStartValues.Add(startValuePresenter.StartValue);
                    }
                }
                else if (!onlyActiveStartValues && (currentGroupIsActive == false))
                {
                    if (string.IsNullOrEmpty(groupName) ||
                        (!string.IsNullOrEmpty(groupName) && currentGroupName == groupName))
                    {
                        selectedStartValues.Add(startValuePresenter.StartValue);
                    }
                }
            }
            // Result order follows the enumeration order of the dictionary built above.
            return selectedStartValues;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Returns the entry with the largest key, or null for a null dictionary. An empty
        /// dictionary makes indices[-1] throw ArgumentOutOfRangeException, so callers need at least
        /// one entry.
        /// </summary>
        private StartValuePresenter GetLastGroup(Dictionary<int, StartValuePresenter> groups)
        {
            if (groups == null)
            {
                return null;
            }
            // Example: keys {7, 2, 5} sort to 2, 5, 7, and groups[7] is returned.
            List<int> indices = groups.Keys.ToList();
            indices.Sort();
            int index = indices[indices.Count - 1];
            return groups[index];
        }

        /// <summary>
        /// Mirror of GetLastGroup that returns the entry with the smallest key; an empty dictionary
        /// also throws here, at indices[0].
        /// </summary>
        private StartValuePresenter GetFirstGroup(Dictionary<int, StartValuePresenter> groups)
        {
            if (groups == null)
            {
                return null;
            }
            List<int> indices = groups.Keys.ToList();
            indices.Sort();
            int index = indices[0];
            return groups[index];
        }


        /// <summary>
        /// A selected group is expanded into all its members through GetStartValuesOfGroup, while a
        /// selected value is added by itself. Keys are presenter IDs, so a value reached both ways
        /// is stored once.
        /// </summary>
        private void CollectSelectedStartValues(Dictionary<int, StartValuePresenter> presenterDict, StartValuePresenter selectedPresenter)
        {
            if (selectedPresenter.IsGroup)
            {
                List<StartValuePresenter> startValuesOfCurrentGroup = GetStartValuesOfGroup(selectedPresenter);
                foreach (StartValuePresenter startValuePresenter in startValuesOfCurrentGroup)
                {
                    if (!presenterDict.ContainsKey(startValuePresenter.ID))
                    {
                        presenterDict.Add(startValuePresenter.ID, startValuePresenter);
                    }
                }
            }
            else
            {
                if (!presenterDict.ContainsKey(selectedPresenter.ID))
                {
                    presenterDict.Add(selectedPresenter.ID, selectedPresenter);
                }
            }
        }
        /// <summary>
        /// Can also add new lines
        /// </summary>
        /// <param name="startValues"></param>
        /// <param name="data"></param>
        /// <param name="groupName"></param>
        private void CollectSelectedSymbols(Dictionary<int, StartValuePresenter> startValues, StartValuePresenter data, string groupName)
        {
            // Adds the presenter unless its ID is already present. The group filter accepts
            // everything only for exactly string.Empty; with a null groupName, both Equals calls
            // are false and nothing is added.
            if (!startValues.ContainsKey(data.ID))
            {
                if (string.Empty.Equals(groupName) || (data.Parent.Name.Text.Equals(groupName)))
                {
                    startValues.Add(data.ID, data);
                }
            }
        }
        /// <summary>
        /// Expands a group row into its member presenters, leaving out new-line rows, and applies
        /// the same ID deduplication and string.Empty-means-all rule as CollectSelectedSymbols.
        /// </summary>
        private void CollectSelectedGroups(Dictionary<int, StartValuePresenter> startValues, StartValuePresenter data, string groupName)
        {
            List<StartValuePresenter> startValuesOfCurrentGroup = GetStartValuesOfGroup(data);
            foreach (StartValuePresenter startValue in startValuesOfCurrentGroup)
            {
                if (!startValue.IsNewLine)
                {
                    if (!startValues.ContainsKey(startValue.ID))
                    {
                        if (string.Empty.Equals(groupName) || (data.Parent.Name.Text.Equals(groupName)))
                        {
                            startValues.Add(startValue.ID, startValue);
                        }
                    }
                }
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Avoid navigation from symbol column to other columns
        /// </summary>
        /// <param name="e"></param>
        private void AdaptGroupNavigation(FocusedNodeChangedEventArgs e)
        {
            // Moves the focused column to the comment column when focus stays in the same column
            // and moves from a non-group row onto a group row while in the physical value, unit,
            // raw value or symbol column.
            StartValuePresenter focusedStartValue = GetStartValueFromNode(e.Node);
            StartValuePresenter oldFocusedStartValue = GetStartValueFromNode(e.OldNode);
            // Every nested check below must hold: same column, old row present and not a group,
            // new row present and a group.
            if (e.Node.TreeList.FocusedColumn == e.OldNode.TreeList.FocusedColumn)
            {
                if (oldFocusedStartValue != null)
                {
                    if (!oldFocusedStartValue.IsGroup)
                    {
                        if (focusedStartValue != null)
                        {
                            if (focusedStartValue.IsGroup)
                            {
                                // Columns are compared by AbsoluteIndex, which does not change
                                // when columns are reordered or hidden.
                                if ((e.Node.TreeList.FocusedColumn.AbsoluteIndex == mColPhysValue.AbsoluteIndex)
                                || (e.Node.TreeList.FocusedColumn.AbsoluteIndex == mColUnit.AbsoluteIndex)
                                || (e.Node.TreeList.FocusedColumn.AbsoluteIndex == mColRawValue.AbsoluteIndex)
                                || (e.Node.TreeList.FocusedColumn.AbsoluteIndex == mColSymbol.AbsoluteIndex))
                                {
                                    e.Node.TreeList.FocusedColumn = mColComment;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region Table Commands
        /// <summary>
        /// Passes false so rows without a configured value object can also be removed. If either
        /// dictionary comes back empty, no RemoveCmd is created and nothing is deleted.
        /// </summary>
        private void RemoveSelectedNodes()
        {
            Dictionary<int, StartValuePresenter> selectedStartValues = null;
            Dictionary<int, StartValueBaseDataExchange> selectedDataExchange = null;
            if (!this.GetSelectedPresenterDictionary(out selectedStartValues, false) || !this.GetExchangeDataDictionaryFromPresenterDictionary(selectedStartValues, out selectedDataExchange))
            {
                return;
            }

            // RemoveCmd receives both dictionaries keyed by model index, so the presenter and its
            // exchange data for a row share a key.
            RemoveCmd removeCmd = new RemoveCmd(this, selectedStartValues, selectedDataExchange);
            mCommandManager.ExecuteCommand(removeCmd);
        }

        /// <summary>
        /// Keys are positions in mModel.StartValues, not presenter IDs. With takeOnlyValidSymbols
        /// true, only groups and values that have a ConfiguredValueObject are kept. Returns true
        /// when at least one presenter was collected.
        /// </summary>
        private bool GetSelectedPresenterDictionary(out Dictionary<int, StartValuePresenter> selectedPresenter, bool takeOnlyValidSymbols = true)
        {
            List<TreeListNode> selectedNodes = new List<TreeListNode>();
            selectedPresenter = new Dictionary<int, StartValuePresenter>();
            // Selected nodes are gathered recursively together with their direct children, so a
            // selected group brings its member rows with it.
            GetSelectedNodesWithChildren(mTreeList.Nodes, ref selectedNodes);
            StartValuePresenter presenter = null;
            int index = 0;
            foreach (TreeListNode node in selectedNodes)
            {
                presenter = mTreeList.GetDataRecordByNode(node) as StartValuePresenter;
                // IndexOf gives the row's position in the model list, which later serves as the
                // key that ties presenter and exchange data together.
                index = mModel.StartValues.IndexOf(presenter);
                if (takeOnlyValidSymbols == true)
                {
                    if (presenter.IsGroup || presenter.StartValue.ConfiguredValueObject != null)
                    {
                        selectedPresenter.Add(index, presenter);
                    }
                }
                else
                {
                    selectedPresenter.Add(index, presenter);
                }
            }

            return selectedPresenter.Count > 0;
        }

        /// <summary>
        /// Builds one exchange object per presenter, under the same key. Groups become
        /// GroupDataExchange. Values become StartValueDataExchange, carrying the symbolic data of
        /// their configured value object, or null when there is none. Presenters that are neither a
        /// group nor hold a StartValue are left out.
        /// </summary>
        private bool GetExchangeDataDictionaryFromPresenterDictionary(Dictionary<int, StartValuePresenter> selectedPresenter, out Dictionary<int, StartValueBaseDataExchange> selectedExchangeData)
        {
            selectedExchangeData = new Dictionary<int, StartValueBaseDataExchange>();
            StartValuePresenter presenter;
            StartValueBaseDataExchange exchangeData;
            SymbolSelectionItem item;
            foreach (KeyValuePair<int, StartValuePresenter> keyValuePair in selectedPresenter)
            {
                presenter = keyValuePair.Value;
                exchangeData = null;
                if (presenter.IsGroup)
                {
                    exchangeData = new GroupDataExchange(presenter);
                }
                else if (presenter.StartValue != null)
                {
                    if (presenter.StartValue.ConfiguredValueObject != null)
                    {
                        item = presenter.StartValue.ConfiguredValueObject.GetSymbolicData();
                        exchangeData = new StartValueDataExchange(presenter, item);
                    }
                    else
                    {
                        exchangeData = new StartValueDataExchange(presenter, null);
                    }
                }

                if (exchangeData != null)
                {
                    selectedExchangeData.Add(keyValuePair.Key, exchangeData);
                }
            }
            // False when no presenter produced an exchange object, which makes the calling command
            // handler stop.
            return selectedExchangeData.Count > 0;
        }
        #endregion

        #region PopupListItemSelector

        /// <summary>
        /// Only list items that are SymbolListItem with a SymbolSelectionItem go into the
        /// most-recently-used list. Without a data provider, the call does nothing.
        /// </summary>
        private void AddToSymbolMRUList(PopupListEditValue value)
        {
            if (mSymbolListDataProvider == null)
            {
                return;
            }

            SymbolListItem symbolListItem = value.Item as SymbolListItem;

            if (symbolListItem != null && symbolListItem.SymbolSelectionItem != null)
            {
                mSymbolListDataProvider.AddToMRUList(symbolListItem);
            }
        }

        #endregion

        #region Export/Import start value list

        /// <summary>
        /// Reads the transfer format of the drag data. Only for a supported format does it create a
        /// DataExchangeClient on mController, load the data into it and ask the client whether it
        /// is a valid target. The client goes back through the out parameter; it is null when the
        /// arguments are missing or the format is unsupported, and it can be non-null while the
        /// result is false.
        /// </summary>
        private bool IsValidDropData_SymbolData(DragEventArgs e, out DataExchangeClient dataExchangeClient)
        {
            dataExchangeClient = null;
            if (e != null && e.Data != null)
            {
                int currentFormat = DragAndDrop.ExtractTransferFormat(e.Data);
                if (DataExchangeClient.IsSupportedDropFormat(currentFormat))
                {
                    dataExchangeClient = new DataExchangeClient(mController);
                    DragAndDrop.Drop(e.Data, dataExchangeClient);
                    return dataExchangeClient.IsValidDropTarget();
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts exactly one dropped file with a matching extension. Path.GetExtension includes
        /// the dot and the comparison ignores case, so "List.TXT" matches ".txt". Two or more files
        /// return false.
        /// </summary>
        private bool IsValidDropData_File(DragEventArgs e, string expectedExtension)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files.Length != 1)
                {
                    return false;
                }
                string fileExtension = Path.GetExtension(files[0]);
                if (fileExtension.Equals(expectedExtension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region misc private methods

        /// <summary>
        /// Search covers only the name, unit and comment columns. The default text is put in the
        /// combo box first and then copied into the helper's SearchText, so both start in the same
        /// state.
        /// </summary>
        private void InitializeSearchHelper()
        {
            mSearchHelper = new TreeListSearchHelper(mTreeList);
            mSearchHelper.AddSearchColumns(new TreeListColumn[] { mColName, mColUnit, mColComment });
            mSearchToolStripComboBox.Text = Resources.Search_DefaultText;
            mSearchHelper.SearchText = mSearchToolStripComboBox.Text;
        }

        /// <summary>
        /// PrepareImport can fill or change filePath through ref, and returning false cancels. The
        /// extension is checked on the final path before ImportCmd runs through the command
        /// manager.
        /// </summary>
        private void Import(ImportMode importMode, string filePath = "")
        {
            if (mGuiHelper.PrepareImport(ref filePath))
            {
                if (mGuiHelper.IsValidFileExtension(filePath))
                {
                    ImportCmd importCmd = new ImportCmd(this, filePath, importMode);
                    mCommandManager.ExecuteCommand(importCmd);
                }
            }
        }

        /// <summary>
        /// Must be static because it is static delegate
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="e"></param>
        public static void CompareNodeValues(TreeList treeList, CompareNodeValuesEventArgs e)
        {
            // Rows are compared through their data records' IComparable. A null first record with
            // a non-null second gives -1, and two nulls give 0.
            IComparable node1 = treeList.GetDataRecordByNode(e.Node1) as IComparable;
            IComparable node2 = treeList.GetDataRecordByNode(e.Node2) as IComparable;

            int compareResult;
            if (node1 != null)
            {
                compareResult = node1.CompareTo(node2);
            }
            else if (node2 != null)
            {
                compareResult = -1;
            }
            else
            {
                compareResult = 0;
            }

            // Ascending keeps the result and Descending negates it, so 3 becomes -3. Any other
            // sort order reports 1.
            switch (e.SortOrder)
            {
                case SortOrder.Ascending:
                    e.Result = compareResult;
                    break;
                case SortOrder.Descending:
                    e.Result = -compareResult;
                    break;
                default:
                    e.Result = 1;
                    break;
            }
        }

        /// <summary>
        /// True only for a two-row model: a group named DefaultGroupName followed by "1", then a
        /// new-line row.
        /// </summary>
        private bool IsNewConfigrationLoaded()
        {
            if ((mModel.StartValues != null) && (mModel.StartValues.Count == 2))
            {
                StartValuePresenter firstStartValue = mModel.StartValues[0];
                StartValuePresenter secondStartValue = mModel.StartValues[1];
                if (firstStartValue.IsGroup && firstStartValue.Name.Text.Equals(Resources.DefaultGroupName + "1")
                  && secondStartValue.IsNewLine)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion


        /// <summary>
        /// Refresh the current data accordingly to model
        /// </summary>
        internal void RefreshData()
        {
            //refresh data source -> all visible rows are freed and re-created
            mTreeList.RefreshDataSource();
        }

        /// <summary>
        /// updates the buttons depending on the CANoe mode
        /// </summary>
        private void UpdateToolStrip()
        {
            // In this mode every toolbar item other than the search box and the two find buttons
            // is disabled. Nothing is re-enabled in this branch.
            if (mController.IsCANoePEX)
            {
                foreach (ToolStripItem item in mTreeListToolStrip.Items)
                {
                    if (!item.Equals(mSearchToolStripComboBox) && !item.Equals(FindPrevToolStripButton) && !item.Equals(FindNextToolStripButton))
                    {
                        item.Enabled = false;
                    }
                }
            }
            else
            {
                bool isOn = mController.IsMeasurementRunning;
                bool isCANoe = mController.IsCANoe;

                // The selection count controls only the delete button below.
                int selectedRows = mTreeList.Selection.Count;

                //Import / Append
                mImportStartValueList.Enabled = !isOn;
                // Import, append and save stay disabled while a measurement is running.
                mAppendStartValueList.Enabled = !isOn;

                // Save
                mSaveStartValueList.Enabled = !isOn;

                // Remove
                mDeleteToolStripButton.Enabled = (selectedRows > 0);

                // Set Start Values to
                mResetSVToDBValues.Enabled = true;
                // Both "set start values" dropdowns stay enabled even during a measurement.
                mSetSVToCurrentValues.Enabled = true;


                // Reset Symbolic Values
                mResetSymbVToDBValues.Enabled = !isOn;

                // Dropdown vor start values and symbol values
                mResetSVToDBValues.DropDownItems[0].Visible = isCANoe; // CURRENT VALUES
                mSetSVToCurrentValues.DropDownItems[0].Visible = isCANoe; // CURRENT VALUES
                mResetSymbVToDBValues.DropDownItems[0].Visible = isCANoe; // CURRENT VALUES

                mResetSVToDBValues.DropDownItems[1].Visible = isCANoe; // INITIAL VALUES
                mSetSVToCurrentValues.DropDownItems[1].Visible = isCANoe; // INITIAL VALUES
                mResetSymbVToDBValues.DropDownItems[1].Visible = isCANoe; // INITIAL VALUES

                mResetSVToDBValues.DropDownItems[2].Visible = isCANoe; // DB VALUES
                mSetSVToCurrentValues.DropDownItems[2].Visible = isCANoe; // DB VALUES
                mResetSymbVToDBValues.DropDownItems[2].Visible = isCANoe; // DB VALUES

                mResetSVToDBValues.DropDownItems[4].Visible = isCANoe; //USE STARTVALUE
                mSetSVToCurrentValues.DropDownItems[4].Visible = isCANoe; //USE STARTVALUE
                mResetSymbVToDBValues.DropDownItems[4].Visible = isCANoe; //USE STARTVALUE

                // The global options link follows the same measurement rule as import and save.
                mGlobalOptionDlgLink.Enabled = !isOn;
            }
        }

        private void UpdatePopupMenu()
        {
            DevExpress.XtraTreeList.TreeList treeList = mTreeList;
            // An active cell editor means a cell is being edited, and the clipboard and undo items
            // are disabled so they do not act on rows meanwhile.
            BaseEdit cellEditor = treeList.ActiveEditor;

            // Is the popup menu over the empty area of the tree list?
            bool isHeaderAreaSelected = mHitInfo != null && mHitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Empty;

            // Is there an active editor
            if (cellEditor != null)
            {
                // Disable all
                deleteToolStripMenuItem.Enabled = false;
                copyToolStripMenuItem.Enabled = false;
                pasteToolStripMenuItem.Enabled = false;
                cutToolStripMenuItem.Enabled = false;
                undoToolStripMenuItem.Enabled = false;
            }
            else
            {
                // Despite their names, each flag turns true as soon as one matching row is
                // selected: onlyGroupsSelected for any group, onlySymbolsSelected for any
                // non-group row, and existsNotNewLineSymbolSelected for any non-group row that is
                // not a new line.
                bool onlyGroupsSelected = false;
                bool onlySymbolsSelected = false;
                bool existsNotNewLineSymbolSelected = false;

                undoToolStripMenuItem.Enabled = mCommandManager.CanUndo;

                StartValuePresenter data;
                foreach (TreeListNode node in mTreeList.Selection)
                {
                    data = GetStartValueFromNode(node);
                    if (data != null)
                    {
                        if (data.IsGroup)
                        {
                            onlyGroupsSelected = true;
                        }
                        else
                        {
                            onlySymbolsSelected = true;
                            if (!data.IsNewLine)
                            {
                                existsNotNewLineSymbolSelected = true;
                            }
                        }
                        // Once a group and a real symbol have both been seen, all three flags are
                        // true, and no later row can change them, so the scan stops.
                        if (onlyGroupsSelected == true)
                        {
                            if (existsNotNewLineSymbolSelected == true)
                            {
                                break;
                            }
                        }
                    }
                }

                insertSignalToolStripMenuItem.Visible = mController.IsCANoe;

                // In non-edit mode
                if (cellEditor == null)
                {
                    // Copy and cut are hidden and disabled only when groups and real symbols are
                    // selected together. For example, one group plus one symbol makes both flags
                    // true, which hides them.
                    copyToolStripMenuItem.Visible = !onlyGroupsSelected || !existsNotNewLineSymbolSelected;
                    copyToolStripMenuItem.Enabled = !onlyGroupsSelected || !existsNotNewLineSymbolSelected;
                    // Paste needs a row under the selection or a right-click on the empty area,
                    // plus clipboard contents in a format DataExchangeClient supports.
                    pasteToolStripMenuItem.Enabled = ((onlyGroupsSelected == true || onlySymbolsSelected == true || isHeaderAreaSelected == true) && PasteDataAvailable);
                    // Delete is enabled for any group selection. Otherwise it needs at least one
                    // non-new-line symbol, so a lone new-line row cannot be deleted.
                    deleteToolStripMenuItem.Enabled = onlyGroupsSelected ? true : existsNotNewLineSymbolSelected;

                    cutToolStripMenuItem.Visible = !onlyGroupsSelected || !existsNotNewLineSymbolSelected;
                    cutToolStripMenuItem.Enabled = !onlyGroupsSelected || !existsNotNewLineSymbolSelected;
                }

                // This value is later forced to true whenever anything is selected.
                toolStripSeparator10.Visible = !onlyGroupsSelected || !onlySymbolsSelected;

                // The reset and set submenus, and their separator, appear only when a group or a
                // real symbol is selected.
                resetStartValuesToToolStripMenuItem.Visible = existsNotNewLineSymbolSelected ? true : onlyGroupsSelected;

                setSignalVariableTo.Visible = existsNotNewLineSymbolSelected ? true : onlyGroupsSelected;

                toolStripSeparator11.Visible = existsNotNewLineSymbolSelected ? true : onlyGroupsSelected;

                // "Group with symbols" needs symbol rows and no group, while "insert empty group"
                // needs no symbol rows and no click on the empty area, which shows "add empty
                // group" instead.
                insertGroupWithSymbolsToolStripMenuItem.Visible = onlySymbolsSelected && !onlyGroupsSelected;
                insertEmptyGroupToolStripMenuItem.Visible = !onlySymbolsSelected && !isHeaderAreaSelected;
                addEmptyGroupToolStripMenuItem.Visible = isHeaderAreaSelected;

                mExpandSelected.Enabled = onlySymbolsSelected || onlyGroupsSelected;
                mCollapseSelected.Enabled = onlySymbolsSelected || onlyGroupsSelected;
                if (onlySymbolsSelected || onlyGroupsSelected)
                {
                    toolStripSeparator10.Visible = true;
                }
            }

            // This mode disables the whole context menu, whatever was set above.
            if (mController.IsCANoePEX)
            {
                mContextMenuStrip.Enabled = false;
            }
        }

        /// <summary>
        /// Checks only the clipboard's transfer format, not its content.
        /// </summary>
        private bool PasteDataAvailable
        {
            get
            {
                return DataExchangeClient.IsSupportedDropFormat(JaldaNex.DataExchange.Clipboard.ExtractTransferFormat());
            }
        }

        private void ShowPopupMenu(Point pt)
        {
            // UpdateCommands runs before Show, so the menu's state is set up before it appears.
            UpdateCommands();
            mContextMenuStrip.Show(pt);
        }


        private void insertSignalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Offers signals and export-to-signal symbols in the selection dialog.
            ShowSymbSelDialog(SymbolTypes.Signal | SymbolTypes.Export2Signal);
        }

        private void insertVariableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The variable types offered depend on the controller mode: system variables plus
            // environment variables, or environment variables only.
            ShowSymbSelDialog(mController.IsCANoe ? SymbolTypes.SysVar | SymbolTypes.Env : SymbolTypes.Env);
        }

        /// <summary>
        /// Collects the selected non-new-line rows only when the focused row is a group member.
        /// Otherwise selectedNodses stays null and the new group gets no members.
        /// </summary>
        private void insertGroupWithSymbolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<TreeListNode> selectedNodses = null;
            if (mTreeList.FocusedNode != null && mTreeList.FocusedNode.ParentNode != null)
            {
                selectedNodses = new List<TreeListNode>();
                GetSelectedNodesWithoutNewLines(mTreeList.Nodes, ref selectedNodses);
            }

            StartValuePresenter data = GetStartValueFromNode(mTreeList.FocusedNode);
            int dataIndex = 0;
            if (data != null && mTreeList.FocusedNode.ParentNode != null)
            {
                // The new group goes before the row that follows the focused row's parent group.
                // Example: focused symbol in the group at index 0, next group at index 5, so
                // dataIndex is 5. With no following group, the group is appended at the end.
                data = GetStartValueFromNode(mTreeList.FocusedNode.ParentNode.NextNode);
                dataIndex = (data != null) ? mModel.StartValues.IndexOf(data) : mModel.StartValues.Count;
            }
            else
            {
                dataIndex = mModel.StartValues.Count;
            }

            Dictionary<int, StartValuePresenter> startValuesToAdd = new Dictionary<int, StartValuePresenter>();
            if (selectedNodses != null)
            {
                foreach (TreeListNode node in selectedNodses)
                {
                    data = mTreeList.GetDataRecordByNode(node) as StartValuePresenter;
                    // Members are keyed by their current model index, the same keying as the
                    // selection dictionaries.
                    startValuesToAdd.Add(mModel.StartValues.IndexOf(data), data);
                }
            }

            CreateGroupCmd createGroupCmd = new CreateGroupCmd(this, dataIndex, startValuesToAdd);
            mCommandManager.ExecuteCommand(createGroupCmd);
        }

        private void addEmptyGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = mModel.StartValues.Count;
            // Appends an empty group at the end of the model; null means no members.
            CreateGroupCmd createGroupCmd = new CreateGroupCmd(this, index, null);
            mCommandManager.ExecuteCommand(createGroupCmd);
        }

        private void insertEmptyGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (mTreeList.FocusedNode != null)
            {
                StartValuePresenter data = GetStartValueFromNode(mTreeList.FocusedNode);
                // Inserts the empty group at the focused row's model index, or at the end when
                // there is no focus or no presenter.
                index = (data != null) ? mModel.StartValues.IndexOf(data) : mModel.StartValues.Count;
            }
            else
            {
                index = mModel.StartValues.Count;
            }
            CreateGroupCmd createGroupCmd = new CreateGroupCmd(this, index, null);
            mCommandManager.ExecuteCommand(createGroupCmd);
        }

        private void initialValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each reset or set handler wraps its action in a command and runs it through
            // mCommandManager.
            ResetStartValuesToInitialValuesCmd resetInitialCommand = new ResetStartValuesToInitialValuesCmd(this, Command.eSetInitialStartValue);
            mCommandManager.ExecuteCommand(resetInitialCommand);
        }

        private void currentValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetStartValuesToCurrentValuesCmd resetCurrentVal = new ResetStartValuesToCurrentValuesCmd(this, Command.eSetInitialStartValue);
            mCommandManager.ExecuteCommand(resetCurrentVal);
        }

        private void setSignalVariableToIndividualStartValue_Click(object sender, EventArgs e)
        {
            SetSymbolsToStartValuesCmd setSymbolsToStartValuesCmd = new SetSymbolsToStartValuesCmd(this, Command.eSetInitialStartValue);
            mCommandManager.ExecuteCommand(setSymbolsToStartValuesCmd);
        }

        private void setSignalVariableToDBValues_Click(object sender, EventArgs e)
        {
            ResetSymbolsToInitialValuesCmd resetSymbolsCmd = new ResetSymbolsToInitialValuesCmd(this, Command.eSetInitialStartValue);
            mCommandManager.ExecuteCommand(resetSymbolsCmd);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedNodes();
        }

        /// <summary>
        /// Walks the tree depth-first. A selected node is added with its direct children when it
        /// has a next sibling or children, so a selected last sibling without children is not
        /// collected. The walk recurses into every node's children whether or not that node is
        /// selected.
        /// </summary>
        private void GetSelectedNodesWithChildren(TreeListNodes treeListNodes, ref List<TreeListNode> selectedNodes)
        {
            if (treeListNodes == null)
            {
                return;
            }

            foreach (TreeListNode node in treeListNodes)
            {
                if (node.Selected == true)
                {
                    if (node.NextNode != null || node.Nodes.Count > 0)
                    {
                        if (!selectedNodes.Contains(node))
                        {
                            // Children are added without a Contains check; when the recursion
                            // later reaches a selected child, the Contains test on that child
                            // skips it.
                            selectedNodes.Add(node);
                            foreach (TreeListNode childNode in node.Nodes)
                            {
                                selectedNodes.Add(childNode);
                            }
                        }
                    }
                }
                GetSelectedNodesWithChildren(node.Nodes, ref selectedNodes);
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldaNex.DataExchange.IExchangeDataList exchangeDataList = JaldaNex.DataExchange.DataExchangeFactory.CreateExchangeDataList();
            Dictionary<int, StartValuePresenter> selectedPresenter = null;
            Dictionary<int, StartValueBaseDataExchange> exchangeData = null;
            // Passes false so rows without a configured value are cut too. Any empty stage returns
            // before a command runs or the clipboard is touched.
            if (!this.GetSelectedPresenterDictionary(out selectedPresenter, false) || !this.GetExchangeDataDictionaryFromPresenterDictionary(selectedPresenter, out exchangeData) || !this.GetExchangeDataList(exchangeData, exchangeDataList))
            {
                return;
            }

            // The exchange list is filled before RemoveCmd runs, so the clipboard receives the
            // rows as they were before removal.
            RemoveCmd removeCmd = new RemoveCmd(this, selectedPresenter, exchangeData);
            mCommandManager.ExecuteCommand(removeCmd);
            JaldaNex.DataExchange.Clipboard.CopyDataList(exchangeDataList);
            // The list is disposed only after Clipboard.CopyDataList has used it.
            exchangeDataList.Dispose();
        }

        /// <summary>
        /// Values with a SymbolSelectionItem go in as symbolic data, values without one are
        /// skipped, and groups go in as control data. The result depends on the input dictionary's
        /// count, not on what was added to dataList.
        /// </summary>
        private bool GetExchangeDataList(Dictionary<int, StartValueBaseDataExchange> exchangeDataList, JaldaNex.DataExchange.IExchangeDataList dataList)
        {
            StartValueDataExchange dataExchange;
            foreach (StartValueBaseDataExchange baseData in exchangeDataList.Values)
            {
                if (baseData is StartValueDataExchange)
                {
                    dataExchange = baseData as StartValueDataExchange;
                    if (dataExchange.SymbolSelectionItem != null)
                    {
                        dataList.AddSymbolicData(dataExchange.SymbolSelectionItem, baseData);
                    }
                }
                else
                {
                    dataList.AddControlData(baseData);
                }
            }
            return exchangeDataList.Count > 0;
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldaNex.DataExchange.IExchangeDataList exchangeDataList = JaldaNex.DataExchange.DataExchangeFactory.CreateExchangeDataList();
            Dictionary<int, StartValuePresenter> selectedPresenter = null;
            Dictionary<int, StartValueBaseDataExchange> exchangeData = null;
            // Uses the default takeOnlyValidSymbols true, so unlike cut, copy leaves out values
            // that lack a configured value object.
            if (!this.GetSelectedPresenterDictionary(out selectedPresenter) || !this.GetExchangeDataDictionaryFromPresenterDictionary(selectedPresenter, out exchangeData) || !this.GetExchangeDataList(exchangeData, exchangeDataList))
            {
                return;
            }

            JaldaNex.DataExchange.Clipboard.CopyDataList(exchangeDataList);
            exchangeDataList.Dispose();
        }
        #endregion
    }
}
