/*
 * Shows debugger variables in a DevExpress tree list, either as the full variable list or as a
 * watch list, fixed by the constructor flag. Assigning Model subscribes to its events: Initialized
 * fills the root nodes, WatchListChanged adds or removes watch nodes or ticks Watch cells, and
 * ProgramStateChanged refilters the tree and refreshes values. Child nodes are built when a node
 * expands and deleted when it collapses, and the Ids of expanded variables are remembered so
 * re-appended nodes reopen. Values are requested only for rows currently on screen, after
 * scrolling, resizing, sorting, collapsing or filtering. FilterNode hides rows using the
 * valid-variables check box and the search term.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;
using Vector.Common.DevExpress;
using Vector.Common.Forms;
using System.Linq;

namespace ZenraRo.Debugger
{
    partial class VariableListControl : UserControl
    {
        #region Member Variables

        /// <summary>
        /// Wraps the tree list for appearance setup and the column popup menu; it is built after
        /// InitializeComponent because it needs the tree list instance.
        /// </summary>
        protected readonly XtraTreeListGeneralService mTreeListService;
        protected readonly XtraTreeListKeyboardNavigationService mKeyboardService;
        /// <summary>
        /// Used for application options, key forwarding and navigation; the constructor reads it at
        /// once, so it must not be null.
        /// </summary>
        protected IDebuggerComponent mDebuggerComponent = null;
        /// <summary>
        /// Null until the Model setter runs; the Load handler reads it, so the model must be
        /// assigned before the control loads.
        /// </summary>
        protected DebuggerModel mModel = null;
        /// <summary>
        /// Fixed at construction and checked by most methods to choose between watch-list and
        /// variable-list behaviour.
        /// </summary>
        protected readonly bool mIsWatchList;
        /// <summary>
        /// Re-entry guard for UpdateVisibleVariableValues, which returns at once while this is
        /// true.
        /// </summary>
        private bool VisibleVariableValuesAreUpdating;
        /// <summary>
        /// Holds the column choice from the search combo box and the text from the search control;
        /// FilterNode tests each variable against it.
        /// </summary>
        private SearchRequest mSearchRequest = new SearchRequest();
        /// <summary>
        /// Ids of variables whose nodes are expanded; AppendVariableNodeToTreeList reopens a new
        /// node whose Id is in this set, so expansion survives nodes being rebuilt.
        /// </summary>
        private HashSet<string> moExpandedVariableIds = new HashSet<string>();
        /// <summary>
        /// Set by DragEnter, read by DragOver and DragDrop, and cleared by DragLeave.
        /// </summary>
        private bool m_AllowDrag = false;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Builds the control as a plain variable list.
        /// </summary>
        public VariableListControl(IDebuggerComponent debuggerComponent) :
            this(debuggerComponent, false)
        {
        }

        /// <summary>
        /// With isWatchList true, the Watch column is hidden and the search combo box is not filled
        /// here.
        /// </summary>
        public VariableListControl(IDebuggerComponent debuggerComponent, bool isWatchList)
        {
            mDebuggerComponent = debuggerComponent;
            mIsWatchList = isWatchList;
            // Must run first: the column and tree list fields used below are created inside it.
            InitializeComponent();
            if (mIsWatchList)
            {
                // Watch-list rows get false in their Watch cell, so the column is hidden and
                // removed from the customization form.
                colWatch.Visible = false;
                colWatch.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                InitializeSearchComboBox();
            }
            mTreeListService = new XtraTreeListGeneralService(mTreeListVariables);
            mKeyboardService = new XtraTreeListKeyboardNavigationService(mTreeListVariables);
            // Replaces the tree list's tooltip controller with the shared common one.
            TreeListControl.ToolTipController = new Vector.Common.DevExpress.XtraToolTipController();
            // Unsubscribed again in Dispose.
            mDebuggerComponent.Application.Options.OptionsChanged += Options_OptionsChanged;
        }

        /// <summary>
        /// Detaches from the options and model events before clearing the nodes, so no handler
        /// reaches a half-disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mDebuggerComponent.Application.Options.OptionsChanged -= Options_OptionsChanged;
            UnregisterModelEvents();
            TreeListControl.ClearNodes();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// After an options change the watch list first tries to reconnect each watched variable,
        /// then both modes refilter and refresh the values on screen.
        /// </summary>
        void Options_OptionsChanged(object sender, EventArgs e)
        {
            if (mIsWatchList)
            {
                RefreshWatchedVariableVariables(mTreeListVariables.Nodes);
            }
            mTreeListVariables.FilterNodes();
            UpdateVisibleVariableValues();
        }

        /// <summary>
        /// Depth-first walk over all nodes; the cast holds because CreateCustomNode makes every
        /// node a TreeListNodeVariable.
        /// </summary>
        private void RefreshWatchedVariableVariables(TreeListNodes oTreeListNodes)
        {
            foreach (TreeListNode oTreeListNode in oTreeListNodes)
            {
                ((TreeListNodeVariable)oTreeListNode).TryReconnectWatchedVariableIfNecessary();
                RefreshWatchedVariableVariables(oTreeListNode.Nodes);
            }
        }

        #endregion

        #region Model

        /// <summary>
        /// The setter acts only when a different model is assigned and reads the new one right
        /// away, so it must not be null. The Compilation Unit column shows only with more than one
        /// unit: 1 hides it, 2 shows it. If the model already has variables, the Initialized
        /// handler is called directly so the list fills without waiting for the event.
        /// </summary>
        public DebuggerModel Model
        {
            get
            {
                return mModel;
            }
            set
            {
                if (mModel != value)
                {
                    UnregisterModelEvents();
                    mModel = value;
                    colCompilationUnit.Visible = mModel.NrOfCompilationUnits > 1;
                    RegisterModelEvents();
                    if (mModel.Variables != null)
                    {
                        mModel_Initialized(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Pairs with UnregisterModelEvents; the setter always unregisters the old model before
        /// calling this.
        /// </summary>
        protected void RegisterModelEvents()
        {
            mModel.Initialized += mModel_Initialized;
            mModel.ProgramStateChanged += mModel_ProgramStateChanged;
            mModel.WatchListChanged += mModel_WatchListChanged;
        }

        /// <summary>
        /// Does nothing while no model is set, so Dispose and the first Model assignment can call
        /// it.
        /// </summary>
        protected void UnregisterModelEvents()
        {
            if (mModel != null)
            {
                mModel.Initialized -= mModel_Initialized;
                mModel.ProgramStateChanged -= mModel_ProgramStateChanged;
                mModel.WatchListChanged -= mModel_WatchListChanged;
            }
        }

        #endregion

        #region Model Event Handlers

        /// <summary>
        /// Root variables for the current mode; virtual so a subclass can supply another source.
        /// </summary>
        protected virtual IEnumerable<IVariable> GetAssociatedVariables()
        {
            return mIsWatchList ? mModel.WatchedVariables : mModel.Variables;
        }

        /// <summary>
        /// The watch list is cleared and rebuilt from the watched variables; the variable list is
        /// not cleared here and appends the model's variables to existing nodes.
        /// </summary>
        protected void mModel_Initialized(object sender, EventArgs e)
        {
            if (mIsWatchList)
            {
                mTreeListVariables.ClearNodes();
            }
            AppendVariableNodesToTreeList(GetAssociatedVariables(), null);
        }

        #endregion

        #region Append Variables To Tree List

        /// <summary>
        /// Appends inside one BeginUnboundLoad/EndUnboundLoad pair so the tree updates once; a null
        /// parent adds root nodes. Each TreeListNodeVariable also gets this method as a callback
        /// for appending its children.
        /// </summary>
        public void AppendVariableNodesToTreeList(IEnumerable<IVariable> oVariableList, TreeListNode oParentNode)
        {
            mTreeListVariables.BeginUnboundLoad();
            foreach (IVariable oVariable in oVariableList)
            {
                AppendVariableNodeToTreeList(oVariable, oParentNode);
            }
            mTreeListVariables.EndUnboundLoad();
        }

        /// <summary>
        /// The array order must match the column order set in InitializeComponent: Name, Value,
        /// DataType, Watch, CompilationUnit, Function, ID. Watch-list root rows show LongName and
        /// child rows Name, with the Watch cell false. Variable-list rows tick Watch when any
        /// watched variable has the same Id. The ID cell is always 0.
        /// </summary>
        protected virtual object[] CreateTreeNodeObjectArray(IVariable oVariable, bool bIsRootNode)
        {
            if (mIsWatchList)
            {
                return new object[] { bIsRootNode ? oVariable.LongName : oVariable.Name, oVariable.Value, oVariable.DataType, false, oVariable.CompilationUnit, oVariable.Function, 0 };
            }
            else
            {
                return new object[] { oVariable.Name, oVariable.Value, oVariable.DataType, mModel.WatchedVariables.Any(oWatchedVariable => oWatchedVariable.Id == oVariable.Id),
				oVariable.CompilationUnit, oVariable.Function, 0 };
            }
        }

        /// <summary>
        /// A null parent makes a root node. The tag becomes e.Tag in CreateCustomNode. HasChildren
        /// comes from HasSubVariables so the expand button appears before any child node exists; a
        /// node whose Id is in moExpandedVariableIds is expanded right away.
        /// </summary>
        protected TreeListNode AppendVariableNodeToTreeList(IVariable oVariable, TreeListNode oParentNode)
        {
            TreeListNode oTreeListNodeVariable = mTreeListVariables.AppendNode(CreateTreeNodeObjectArray(oVariable, oParentNode == null), oParentNode, GetTagToVariable(oVariable));
            oTreeListNodeVariable.Visible = true;
            oTreeListNodeVariable.HasChildren = oVariable.HasSubVariables;
            if (moExpandedVariableIds.Contains(oVariable.Id))
            {
                oTreeListNodeVariable.Expanded = true;
            }
            return oTreeListNodeVariable;
        }

        /// <summary>
        /// In the watch list every tag is a WatchedVariable, wrapping a plain variable when needed;
        /// RequestValueUpdate casts the tag to WatchedVariable in that mode.
        /// </summary>
        protected virtual object GetTagToVariable(IVariable oVariable)
        {
            if (mIsWatchList)
            {
                return (oVariable is WatchedVariable) ?
                    oVariable :
                    new WatchedVariable(oVariable);
            }
            return oVariable;
        }

        /// <summary>
        /// Works in two passes, first collecting matching nodes and then deleting them, so the
        /// iterator never walks a tree that is changing. Variables match by Id through Comparer, so
        /// a different instance with the same Id still counts; each node is disposed before it is
        /// deleted.
        /// </summary>
        protected void DeleteNodesFromTreeList(IEnumerable<IVariable> oVariables)
        {
            mTreeListVariables.BeginUnboundLoad();
            List<TreeListNode> oTreeListNodesToDelete = new List<TreeListNode>();
            mTreeListVariables.NodesIterator.DoOperation(oTreeListNode =>
            {
                if (oVariables.Contains(((TreeListNodeVariable)oTreeListNode).Variable, new VariableListControl.Comparer()))
                {
                    oTreeListNodesToDelete.Add(oTreeListNode);
                }
            });
            foreach (TreeListNode oTreeListNodeToDelete in oTreeListNodesToDelete)
            {
                ((TreeListNodeVariable)oTreeListNodeToDelete).Dispose();
                mTreeListVariables.DeleteNode(oTreeListNodeToDelete);
            }
            mTreeListVariables.EndUnboundLoad();
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Same tree list as mTreeListVariables.
        /// </summary>
        protected TreeList TreeListControl
        {
            get { return mTreeListVariables; }
        }

        /// <summary>
        /// Rebuilds the items as "All" followed by the captions of whichever of Name, Value and
        /// Function are visible, and keeps the earlier choice when its caption is still listed.
        /// Example: with Value chosen and the Value column then hidden, nothing matches and "All"
        /// is selected.
        /// </summary>
        protected void InitializeSearchComboBox()
        {
            String selectedItem = "";
            if (mComboBoxSearchColumns.SelectedItem != null)
                selectedItem = mComboBoxSearchColumns.SelectedItem.ToString();

            mComboBoxSearchColumns.Items.Clear();

            bool bColumnWasset = false;
            mComboBoxSearchColumns.Items.Add(ZenraRo.Debugger.Resources.SearchComboBoxAll);
            bColumnWasset |= AddSearchColumn(colName, selectedItem);
            bColumnWasset |= AddSearchColumn(colValue, selectedItem);
            bColumnWasset |= AddSearchColumn(colFunction, selectedItem);

            // if no column was set as selected, we select all ("ALL" should be selected in the ComboBox if no column is selected)
            if (!bColumnWasset)
                mComboBoxSearchColumns.SelectedItem = ZenraRo.Debugger.Resources.SearchComboBoxAll;
        }

        /// <summary>
        /// Returns true only when the column is visible and its caption equals the earlier choice,
        /// which is then selected again.
        /// </summary>
        protected bool AddSearchColumn(TreeListColumn column, String selectedItem)
        {
            bool wasSelected = false; // we need to know if a column was already assigned

            if (column.Visible) // only visible columns should be displayed as choices
            {
                mComboBoxSearchColumns.Items.Add(column.Caption); // add to the list
                // if a column was selected before => select the same column again
                if ((selectedItem != "") && (selectedItem == column.Caption))
                {
                    mComboBoxSearchColumns.SelectedItem = selectedItem;
                    wasSelected = true;
                }
            }
            return wasSelected;
        }

        /// <summary>
        /// The watch list reconnects watched variables only when the state passed in is Inactive;
        /// both modes then refilter and refresh the rows on screen.
        /// </summary>
        private void mModel_ProgramStateChanged(object sender, ProgramStateEventArgs eOldState)
        {
            if (mIsWatchList && (eOldState.State == ProgramState.Inactive))
            {
                RefreshWatchedVariableVariables(mTreeListVariables.Nodes);
            }
            mTreeListVariables.FilterNodes();
            UpdateVisibleVariableValues();
        }

        /// <summary>
        /// In the watch list, Added appends new root nodes, Removed deletes nodes by Id, and any
        /// other value throws. In the variable list every node whose variable Id is among
        /// e.Variables gets its Watch cell set to whether the change is Added; unwatching Id X
        /// unticks X wherever it appears.
        /// </summary>
        protected virtual void mModel_WatchListChanged(object sender, VariableListChangedEventArgs e)
        {
            if (mIsWatchList)
            {
                switch (e.Change)
                {
                    case VariableListChangedEventArgs.EChange.Added:
                        AppendVariableNodesToTreeList(e.Variables, null);
                        break;
                    case VariableListChangedEventArgs.EChange.Removed:
                        DeleteNodesFromTreeList(e.Variables);
                        break;
                    default:
                        throw new ArgumentException(String.Format("Enumeration '{0}' has an unexpected value!", typeof(VariableListChangedEventArgs).Name));
                }
            }
            else
            {
                mTreeListVariables.NodesIterator.DoOperation(delegate (TreeListNode oTreeListNode)
                {
                    bool variableFound = false;
                    foreach (IVariable var in e.Variables)
                    {
                        if (var.Id == ((TreeListNodeVariable)oTreeListNode).Variable.Id)
                            variableFound = true;
                    }

                    // if the right variable was found: set watch status
                    if (variableFound)
                    {
                        oTreeListNode[colWatch] = (e.Change == VariableListChangedEventArgs.EChange.Added);
                    }
                });
            }
        }

        #endregion

        #region TreeList Event Handlers

        /// <summary>
        /// Every node is a TreeListNodeVariable with the variable (a WatchedVariable in the watch
        /// list) as its tag, plus callbacks to look up model variables and to append child nodes.
        /// </summary>
        private void mTreeListVariables_CreateCustomNode(object sender, DevExpress.XtraTreeList.CreateCustomNodeEventArgs e)
        {
            // Every node of the list is a TreeListNodeVariable; its tag is the variable (a
            // WatchedVariable in the watch list).
            e.Node = new TreeListNodeVariable(e.NodeID, e.Owner, (IVariable)e.Tag, GetVariableFromModel, AppendVariableNodesToTreeList);
        }

        /// <summary>
        /// The model's variable with the Id, for reconnecting a watched variable; null while it does not exist.
        /// </summary>
        private IVariable GetVariableFromModel(string oVariableId)
        {
            // Returns null while no model is assigned.
            return mModel != null ? mModel.FindVariable(oVariableId) : null;
        }

        /// <summary>
        /// Restores the check box from the model's saved setting for this mode, then filters once
        /// so the first display already honours it.
        /// </summary>
        private void VariableListControl_Load(object sender, EventArgs e)
        {
            mTreeListService.InitAppearance();
            mCheckBoxShowOnlyValidVariables.Checked = mIsWatchList ? mModel.ShowOnlyValidVariablesWatch : mModel.ShowOnlyValidVariables;
            mTreeListVariables.FilterNodes();
        }

        private void mTreeListVariables_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            mTreeListService.PopupMenuShowing(e);
        }

        /// <summary>
        /// Works out whether the cell's variable is read-only and draws the cell as disabled if so;
        /// cells without a node or column are left as they are.
        /// </summary>
        private void mTreeListVariables_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            if (e.Column == null)
            {
                return;
            }

            IVariable oVariable = ((TreeListNodeVariable)e.Node).Variable;

            bool isReadOnlyAtAll = IsCellReadOnlyAtAll(oVariable, e.Column);
            bool isReadOnlyByCellContent = IsCellReadOnlyByCellContent(oVariable, e.Column);

            CustomDrawCellReadOnlyInactiveState(e, isReadOnlyAtAll, isReadOnlyByCellContent);
        }

        /// <summary>
        /// Returns early when any drawing argument is missing. With a column editor, the type
        /// checks are not exclusive, so an item matching several of them gets each treatment; the
        /// check edit path sets an overridden state and recalculates the view info so the disabled
        /// look takes effect for this paint. Without an editor, a bool column gets the check-box
        /// treatment and any other column the text one.
        /// </summary>
        public void CustomDrawCellReadOnlyInactiveState(DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e, bool isReadOnlyAtAll, bool isReadOnlyByCellContent)
        {
            if (e.Column == null)
            {
                return;
            }
            if (e.Node == null)
            {
                return;
            }
            if (e.EditViewInfo == null)
            {
                return;
            }
            if (e.Appearance == null)
            {
                return;
            }

            if (isReadOnlyAtAll || isReadOnlyByCellContent)
            {
                RepositoryItem oRepositoryItem = e.Column.ColumnEdit;
                if (oRepositoryItem != null)
                {
                    // use negative logic for some special items
                    if (oRepositoryItem is RepositoryItemComboBox)
                    {
                        DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo oButtonInfo = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo;
                        if (oButtonInfo.RightButtons.Count > 0)
                        {
                            oButtonInfo.RightButtons[0].State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                        }
                    }
                    if (oRepositoryItem is RepositoryItemTextEdit)
                    {
                        DevExpress.XtraEditors.ViewInfo.TextEditViewInfo oInfo = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.TextEditViewInfo;
                        oInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                    }
                    if (oRepositoryItem is RepositoryItemButtonEdit)
                    {
                        DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo oButtonInfo = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo;
                        if (oButtonInfo.RightButtons.Count > 0)
                        {
                            oButtonInfo.RightButtons[0].State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                        }
                    }
                    else if (oRepositoryItem is RepositoryItemTrackBar)
                    {
                        DevExpress.XtraEditors.ViewInfo.TrackBarViewInfo oInfo = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.TrackBarViewInfo;
                        oInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                    }
                    else if (oRepositoryItem is RepositoryItemCheckEdit)
                    {
                        DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo oInfo = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
                        if (oInfo != null)
                        {
                            oInfo.AllowOverridedState = true;
                            oInfo.OverridedState = DevExpress.Utils.Drawing.ObjectState.Disabled;
                            oInfo.CalcViewInfo(e.Graphics);
                        }
                    }
                }
                else
                {
                    Type typex = e.Column.ColumnType;
                    if (typex == typeof(bool))
                    {
                        DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo oInfo = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
                        if (oInfo != null)
                        {
                            oInfo.AllowOverridedState = true;
                            oInfo.OverridedState = DevExpress.Utils.Drawing.ObjectState.Disabled;
                            oInfo.CalcViewInfo(e.Graphics);
                        }
                    }
                    else
                    {
                        DevExpress.XtraEditors.ViewInfo.TextEditViewInfo oInfo = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.TextEditViewInfo;
                        if (oInfo != null)
                        {
                            oInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                        }
                    }
                }
            }

            // Foreground for out-of-scope content: the focused cell of a selected row turns
            // GrayText while the list has focus or an open editor; a selected row turns
            // ControlDarkDark while the list has neither; unselected rows turn GrayText. Other
            // cells of a selected row in a focused list keep their colour.
            if (isReadOnlyByCellContent)
            {
                // gray out a focused cell if the tree list has the focus
                if (mTreeListVariables.Selection.Contains(e.Node))
                {
                    if (mTreeListVariables.Focused || mTreeListVariables.ActiveEditor != null)
                    {
                        if ((mTreeListVariables.FocusedColumn == e.Column) && (mTreeListVariables.FocusedNode == e.Node))
                        {
                            e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
                        }
                    }
                }
                // but gray out a selected row if the tree list doesn't have the focus
                if (mTreeListVariables.Selection.Contains(e.Node))
                {
                    if (!mTreeListVariables.Focused && mTreeListVariables.ActiveEditor == null)
                    {
                        e.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
                    }
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// Returns false in every case, so only the content-based rule below makes a cell
        /// read-only.
        /// </summary>
        private bool IsCellReadOnlyAtAll(IVariable oVariable, TreeListColumn column)
        {
            // this method determines cells which are read only independently of the current state of Debugger etc. 
            return false;
        }

        /// <summary>
        /// The Watch column, recognised by its Name, never counts as read-only so its check box
        /// stays usable.
        /// </summary>
        private bool IsCellReadOnlyByCellContent(IVariable oVariable, TreeListColumn column)
        {
            // return "false" for the watch column because it should look always active
            if (column.Name == "colWatch") return false;

            return IsCellReadOnlyByCellContent(oVariable);
        }

        /// <summary>
        /// A variable counts as read-only when it is null, when the program is neither Stopped nor
        /// Running, or when it is out of scope. PassesSearchFilter uses this same test for the
        /// valid-variables check box.
        /// </summary>
        private bool IsCellReadOnlyByCellContent(IVariable oVariable)
        {
            if (oVariable == null)
            {
                return true;
            }
            if ((mModel.State != ProgramState.Stopped) && (mModel.State != ProgramState.Running))
            {
                return true;
            }
            return !oVariable.IsInScope;
        }

        /// <summary>
        /// Custom sort for the Name column (its SortMode is Custom). Array element names such as
        /// "[10]" and "[2]" lose their first and last character and compare as numbers: 10 - 2 = 8,
        /// so "[2]" sorts before "[10]" instead of after it as text. If parsing fails or exceeds
        /// the Int16 range, the exception is swallowed and e.Result keeps its earlier value.
        /// </summary>
        private void mTreeListVariables_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            String string1 = e.NodeValue1 as String;
            String string2 = e.NodeValue2 as String;

            // handle arrays elements separate
            if ((e.Column.Name == "colName") && (string1.Substring(0, 1) == "[") && (string2.Substring(0, 1) == "["))
            {
                // get the value only (remove the brackets)
                string1 = string1.Substring(1, (string1.Length - 2));
                string2 = string2.Substring(1, (string2.Length - 2));
                try
                {
                    int i1 = Convert.ToInt16(string1);
                    int i2 = Convert.ToInt16(string2);
                    e.Result = i1 - i2;
                }
                catch { }
            }
        }

        /// <summary>
        /// Queues one request per variable, then fetches all queued values in a single
        /// UpdateRequestedValues call.
        /// </summary>
        private void UpdateVariableValues(IEnumerable<IVariable> oVariables)
        {
            foreach (IVariable oVariable in oVariables)
            {
                RequestValueUpdate(oVariable);
            }
            mModel.Program.Variables.UpdateRequestedValues();
        }

        /// <summary>
        /// Children are built only when a node is about to expand; the wait cursor set here is
        /// cleared in AfterExpand.
        /// </summary>
        private void mTreeListVariables_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            UseWaitCursor = true;
            ((TreeListNodeVariable)e.Node).AppendChildNodes();
        }

        /// <summary>
        /// Remembering the Id lets a node re-created later open again.
        /// </summary>
        private void mTreeListVariables_AfterExpand(object sender, NodeEventArgs e)
        {
            moExpandedVariableIds.Add(((TreeListNodeVariable)e.Node).Variable.Id);
            UseWaitCursor = false;
        }

        private void mTreeListVariables_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            UseWaitCursor = true;
        }

        /// <summary>
        /// Deletes the children so the next expand builds them fresh, refreshes values because
        /// other rows move onto the screen, and forgets the Id.
        /// </summary>
        private void mTreeListVariables_AfterCollapse(object sender, NodeEventArgs e)
        {
            ((TreeListNodeVariable)e.Node).DeleteChildNodes();
            UpdateVisibleVariableValues();
            moExpandedVariableIds.Remove(((TreeListNodeVariable)e.Node).Variable.Id);
            UseWaitCursor = false;
        }

        /// <summary>
        /// Returns without work when there is no model or program, the tree is hidden, an unbound
        /// load is running, or an update is already in progress. The unbound-load flag is
        /// non-public, so it is read through reflection and depends on that DevExpress property
        /// name.
        /// </summary>
        private void UpdateVisibleVariableValues()
        {
            if (mModel == null || mModel.Program == null || !mTreeListVariables.Visible ||
                (bool)(typeof(TreeList).GetProperty("IsUnboundLoad", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(mTreeListVariables, null)) || VisibleVariableValuesAreUpdating)
                return;

            VisibleVariableValuesAreUpdating = true;
            // Recalculates the row layout so the rows read below match the current scroll position
            // and size.
            mTreeListVariables.ViewInfo.CalcRowsInfo();
            // Requests values only for the rows on screen, then writes each fetched value into the
            // Value cell inside one BeginUpdate/EndUpdate pair.
            UpdateVariableValues(mTreeListVariables.ViewInfo.RowsInfo.Rows.Cast<RowInfo>().Select(oRow => ((TreeListNodeVariable)oRow.Node).Variable));
            mTreeListVariables.BeginUpdate();
            foreach (RowInfo oRow in mTreeListVariables.ViewInfo.RowsInfo.Rows)
            {
                TreeListNodeVariable oTopVisibleNode = (TreeListNodeVariable)oRow.Node;
                oTopVisibleNode.SetValue(colValue, oTopVisibleNode.Variable.Value);
            }
            mTreeListVariables.EndUpdate();
            VisibleVariableValuesAreUpdating = false;
        }

        /// <summary>
        /// In the watch list the tag is a WatchedVariable, and only its model variable is
        /// requested; a watched variable with no model variable is skipped.
        /// </summary>
        protected virtual void RequestValueUpdate(IVariable oVariable)
        {
            if (mIsWatchList)
            {
                WatchedVariable oWatchedVariable = oVariable as WatchedVariable;
                if (oWatchedVariable.Variable != null)
                {
                    mModel.Program.Variables.RequestValueUpdate(oWatchedVariable.Variable);
                }
            }
            else
            {
                mModel.Program.Variables.RequestValueUpdate(oVariable);
            }
        }

        /// <summary>
        /// Sorting changes which rows are on screen, so their values are refreshed.
        /// </summary>
        private void mTreeListVariables_EndSorting(object sender, EventArgs e)
        {
            UpdateVisibleVariableValues();
        }

        private void mTreeListVariables_SizeChanged(object sender, EventArgs e)
        {
            UpdateVisibleVariableValues();
        }

        private void mTreeListVariables_TopVisibleNodeIndexChanged(object sender, EventArgs e)
        {
            UpdateVisibleVariableValues();
        }

        /// <summary>
        /// Every node edit is accepted.
        /// </summary>
        private void mTreeListVariables_ValidateNode(object sender, ValidateNodeEventArgs e)
        {
            e.Valid = true;
        }

        #endregion

        #region Watching

        /// <summary>
        /// PostEditor writes the check box value into the node first so the Watch cell read next
        /// holds the new state. Ticked adds a new WatchedVariable for the focused node's variable;
        /// unticked removes the watch.
        /// </summary>
        private void repositoryItemCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            mTreeListVariables.PostEditor();
            TreeListNodeVariable oTreeListNodeVariable = ((TreeListNodeVariable)mTreeListVariables.FocusedNode);
            bool watch = (bool)oTreeListNodeVariable[colWatch];
            if (watch)
            {
                mModel.AddWatch(new WatchedVariable(oTreeListNodeVariable.Variable));
            }
            else
            {
                mModel.RemoveWatch(oTreeListNodeVariable.Variable);
            }
        }

        /// <summary>
        /// The Delete key removes the focused node's variable from the watches, in the watch list
        /// only.
        /// </summary>
        private void mTreeListVariables_KeyDown(object sender, KeyEventArgs e)
        {
            if (mIsWatchList && mTreeListVariables.FocusedNode != null && e.KeyCode == Keys.Delete)
            {
                mModel.RemoveWatch(((TreeListNodeVariable)mTreeListVariables.FocusedNode).Variable);
            }
        }
        #endregion

        #region Searching

        /// <summary>
        /// A single column maps to its flag, or None if that column is hidden. "All" combines the
        /// flags of the visible columns among Name, Value, Function, Compilation Unit and Data
        /// Type; with only Name and Value visible the result is Name | Value. Values are refreshed
        /// even without refiltering, since the rows on screen may change.
        /// </summary>
        private void mComboBoxSearchColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // update the search options to look in all visible columns
            String s = mComboBoxSearchColumns.SelectedItem.ToString();

            if (s == colName.Caption)
                mSearchRequest.SearchIn = colName.Visible ? SearchRequest.ESearchIn.Name : SearchRequest.ESearchIn.None;
            else if (s == colValue.Caption)
                mSearchRequest.SearchIn = colValue.Visible ? SearchRequest.ESearchIn.Value : SearchRequest.ESearchIn.None;
            else if (s == colFunction.Caption)
                mSearchRequest.SearchIn = colFunction.Visible ? SearchRequest.ESearchIn.Function : SearchRequest.ESearchIn.None;
            else // all
                mSearchRequest.SearchIn = (colName.Visible ? SearchRequest.ESearchIn.Name : SearchRequest.ESearchIn.None) |
                    (colValue.Visible ? SearchRequest.ESearchIn.Value : SearchRequest.ESearchIn.None) |
                    (colFunction.Visible ? SearchRequest.ESearchIn.Function : SearchRequest.ESearchIn.None) |
                    (colCompilationUnit.Visible ? SearchRequest.ESearchIn.CompilationUnit : SearchRequest.ESearchIn.None) |
                    (colDataType.Visible ? SearchRequest.ESearchIn.DataType : SearchRequest.ESearchIn.None);

            if (mSearchRequest.IsValid())
            {
                mTreeListVariables.FilterNodes();
            }
            UpdateVisibleVariableValues(); // may be filtered out
        }

        /// <summary>
        /// The search text is read from SearchControl's non-public mSearchText field through
        /// reflection, so this depends on that field's name and on it being a ComboBox.
        /// </summary>
        private void mSearchControl_OnFilterChanged(object sender, EventArgs e)
        {
            mSearchRequest.SearchTerm = ((ComboBox)typeof(SearchControl).
                GetField("mSearchText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
                GetValue(mSearchControl)).Text;
            mTreeListVariables.FilterNodes();
            UpdateVisibleVariableValues(); // may be filtered out
        }

        /// <summary>
        /// Hides a node when the valid-variables box is checked and its variable is read-only, or
        /// when a filter is active, the request is valid and the variable does not match it.
        /// </summary>
        private bool PassesSearchFilter(TreeListNodeVariable oNode)
        {
            IVariable oVariable = oNode.Variable;
            // 'Display Only Valid Variables' check-box
            if (mCheckBoxShowOnlyValidVariables.Checked && IsCellReadOnlyByCellContent(oVariable))
            {
                return false;
            }
            // Search Control
            if (mSearchControl.IsFiltered && mSearchRequest.IsValid() && !oVariable.Contains(mSearchRequest))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// When columns change, the combo box is rebuilt from the now-visible columns and the tree
        /// is refiltered if search words exist; nothing runs while the control is being disposed.
        /// </summary>
        private void mTreeListVariables_ColumnChanged(object sender, ColumnChangedEventArgs e)
        {
            if (!Disposing)
            {
                InitializeSearchComboBox();
                if (mSearchControl != null)
                {
                    if (mSearchControl.SearchWords != null && mSearchControl.SearchWords.Count > 0)
                    {
                        mTreeListVariables.FilterNodes();
                    }
                }
                UpdateVisibleVariableValues();
            }
        }

        /// <summary>
        /// Handled is set so the tree list keeps this Visible decision instead of running its own
        /// filter.
        /// </summary>
        private void mTreeListVariables_FilterNode(object sender, FilterNodeEventArgs e)
        {
            e.Node.Visible = PassesSearchFilter((TreeListNodeVariable)e.Node);
            e.Handled = true;
        }

        /// <summary>
        /// Key presses in the combo box are passed to the debugger component.
        /// </summary>
        private void mComboBoxSearchColumns_KeyDown(object sender, KeyEventArgs e)
        {
            mDebuggerComponent.DebuggerComponent_KeyDown(sender, e);
        }

        private void mComboBoxSearchColumns_KeyUp(object sender, KeyEventArgs e)
        {
            mDebuggerComponent.DebuggerComponent_KeyUp(sender, e);
        }

        /// <summary>
        /// Saves the check box state in the model setting for this mode, then refilters so the
        /// change shows at once.
        /// </summary>
        protected virtual void mCheckBoxShowOnlyLocals_CheckedChanged(object sender, EventArgs e)
        {
            if (mIsWatchList)
            {
                mModel.ShowOnlyValidVariablesWatch = mCheckBoxShowOnlyValidVariables.Checked;
            }
            else
            {
                mModel.ShowOnlyValidVariables = mCheckBoxShowOnlyValidVariables.Checked;
            }
            mTreeListVariables.FilterNodes();
        }

        #endregion

        #region Navigating

        /// <summary>
        /// Walks from the focused node up to its root and navigates to the root's variable; nothing
        /// happens when no node is focused.
        /// </summary>
        private void mTreeListVariables_DoubleClick(object sender, EventArgs e)
        {
            TreeListNodeVariable oNodeVariable = (TreeListNodeVariable)mTreeListVariables.FocusedNode;
            while (oNodeVariable != null)
            {
                if (oNodeVariable.ParentNode != null)
                {
                    oNodeVariable = (TreeListNodeVariable)oNodeVariable.ParentNode;
                    continue;
                }
                mDebuggerComponent.NavigateToVariable(oNodeVariable.Variable);
                break;
            }
        }

        #endregion

        # region Drag & Drop
        /// <summary>
        /// Only the watch list accepts a drop, and only when the data holds a
        /// List&lt;IVariable&gt;; the result is stored for DragOver and DragDrop.
        /// </summary>
        private void mTreeListVariables_DragEnter(object sender, DragEventArgs e)
        {
            if (mIsWatchList && e.Data.GetDataPresent(typeof(List<IVariable>)))
            {
                m_AllowDrag = true;
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                m_AllowDrag = false;
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Wraps each dropped variable in a new WatchedVariable and passes them all to the model in
        /// one AddWatch call.
        /// </summary>
        private void mTreeListVariables_DragDrop(object sender, DragEventArgs e)
        {
            if (m_AllowDrag)
            {
                List<IVariable> variables = (List<IVariable>)e.Data.GetData(typeof(List<IVariable>));

                // Create variable instances using WatchedVariable
                List<WatchedVariable> watchedVariables = variables.ConvertAll(oVariable => new WatchedVariable(oVariable));

                Model.AddWatch(watchedVariables);
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }


        /// <summary>
        /// Resetting here means a later drop is refused until a new DragEnter accepts it.
        /// </summary>
        private void mTreeListVariables_DragLeave(object sender, EventArgs e)
        {
            m_AllowDrag = false;
        }

        private void mTreeListVariables_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = m_AllowDrag ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// -1 means no drag image is drawn for the node.
        /// </summary>
        private void mTreeListVariables_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            e.ImageIndex = -1;
        }

        #endregion

        /// <summary>
        /// Each removed node is disposed here, including nodes deleted in DeleteNodesFromTreeList
        /// and children deleted on collapse.
        /// </summary>
        private void mTreeListVariables_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            if (e.ChangeType == NodeChangeTypeEnum.Remove)
            {
                ((TreeListNodeVariable)e.Node).Dispose();
            }
        }

        /// <summary>
        /// Treats two variables as equal when their Ids match, whatever the instance; the hash uses
        /// the Id too, so equal variables hash alike.
        /// </summary>
        private class Comparer : IEqualityComparer<IVariable>
        {
            public bool Equals(IVariable x, IVariable y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(IVariable oVariable)
            {
                return oVariable.Id.GetHashCode();
            }
        }
    }
}
