/*
 * Shows the debugger model's breakpoints in a tree list and turns toolbar, context menu, checkbox
 * and double-click actions into calls on that model. Model changes arrive through events
 * subscribed in the Model setter. Before and after notifications freeze and then reload the tree,
 * a single-breakpoint change refreshes one node, and a halt-simulation change marks one node bold.
 * At Load the tree is bound to the model's breakpoint list and filtered: nodes stay visible when
 * their Name passes the search control's current filter, and the parents of matches are expanded.
 * Bulk delete, enable and disable act only on the nodes the filter left visible.
 */
namespace ZenraRo.Debugger.Windows.Breakpoints
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  using DevExpress.Utils;
  using DevExpress.XtraGrid;
  using DevExpress.XtraTreeList;
  using DevExpress.XtraTreeList.Columns;
  using DevExpress.XtraTreeList.Nodes;

  using Vector.Common.DevExpress;
  using Vector.Common.Forms;

  internal partial class BreakpointsListControl : UserControl
  {
    /// <summary>
    /// Applies the shared appearance at Load and decides in ShowingEditor whether a cell editor may
    /// open.
    /// </summary>
    private readonly XtraTreeListGeneralService mTreeListService;

    private readonly XtraTreeListKeyboardNavigationService mKeyboardService;

    /// <summary>
    /// Node of the breakpoint whose halt-simulation flag changed last, which NodeCellStyle draws in
    /// bold. It stays set until the next halt change replaces it, and becomes null when that
    /// breakpoint is not found in the tree.
    /// </summary>
    private TreeListNode mHaltedNode;

    /// <summary>
    /// Receives navigation requests from GoToSourceCode; when it is null, navigation does nothing.
    /// </summary>
    private IDebuggerComponent mDebuggerComponent;

    private DebuggerModel mModel;

    internal DebuggerModel Model
    {
      get
      {
        return mModel;
      }

      // Moving the subscriptions from the old model to the new one keeps the control from reacting
      // to two models at once, and Dispose also unregisters the current model. The inequality
      // check stops a repeated assignment from subscribing the handlers twice.
      set
      {
        if (mModel != value)
        {
          UnregisterEvents(mModel);
          mModel = value;
          RegisterEvents(mModel);
        }
      }
    }

    public BreakpointsListControl(IDebuggerComponent debuggerComponent,
                                  DebuggerModel model)
    {
      // InitializeComponent must run first, because every step below uses controls that it
      // creates.
      InitializeComponent();

      mDebuggerComponent = debuggerComponent;

      // Assigning through the property rather than the field is what subscribes the model's
      // events.
      Model = model;

      // The combo must be filled before Load filters the tree, because PassesFilter reads its
      // selected item.
      InitializeSearchComboBox();
      InitializeContextMenu();

      mTreeListService = new XtraTreeListGeneralService(mTreeListBreakpoints);
      mKeyboardService = new XtraTreeListKeyboardNavigationService(mTreeListBreakpoints);

      mTreeListBreakpoints.ToolTipController = new XtraToolTipController();
    }

    protected void RegisterEvents(DebuggerModel model)
    {
      if (model != null)
      {
        model.BreakpointChanged += new EventHandler<BreakpointEventArgs>(model_BreakpointChanged);
        model.BeforeBreakpointsChange += new EventHandler<BreakpointEventArgs>(model_BeforeBreakpointAdded);
        model.AfterBreakpointsChanged += new EventHandler<BreakpointEventArgs>(model_AfterBreakpointAdded);
        model.BreakpointHaltSimulationChanged += new EventHandler<BreakpointEventArgs>(model_BreakpointHaltSimulationChanged);
        // AllBreakpointsDisabled reloads the whole tree instead of one node, by running the before
        // and after handlers back to back.
        model.AllBreakpointsDisabled += RefreshBreakpointsList;
      }
    }

    protected void UnregisterEvents(DebuggerModel model)
    {
      if (model != null)
      {
        // Removing a newly created delegate works because delegates to the same method on the same
        // instance compare equal.
        model.BreakpointChanged -= new EventHandler<BreakpointEventArgs>(model_BreakpointChanged);
        model.BeforeBreakpointsChange -= new EventHandler<BreakpointEventArgs>(model_BeforeBreakpointAdded);
        model.AfterBreakpointsChanged -= new EventHandler<BreakpointEventArgs>(model_AfterBreakpointAdded);
        model.BreakpointHaltSimulationChanged -= new EventHandler<BreakpointEventArgs>(model_BreakpointHaltSimulationChanged);
        model.AllBreakpointsDisabled -= RefreshBreakpointsList;
      }
    }

    private void model_BreakpointChanged(object sender, BreakpointEventArgs e)
    {
      TreeListNode node = FindBreakpointInTreelist(e.Breakpoint);
      // Closing an open editor first lets the refreshed node show the model's value instead of the
      // one held in the editor.
      mTreeListBreakpoints.CloseEditor();
      mTreeListBreakpoints.RefreshNode(node);
    }

    /// <summary>
    /// Locking and then at once unlocking reloads all nodes from the bound list.
    /// </summary>
    private void RefreshBreakpointsList(object sender, EventArgs e)
    {
      model_BeforeBreakpointAdded(sender, e);
      model_AfterBreakpointAdded(sender, e);
    }

    private void model_BreakpointHaltSimulationChanged(object sender, BreakpointEventArgs e)
    {
      // When the breakpoint is not found, the result is null, which clears the bold node without
      // refreshing anything.
      mHaltedNode = FindBreakpointInTreelist(e.Breakpoint);
      if (mHaltedNode != null)
      {
        mTreeListBreakpoints.RefreshNode(mHaltedNode);
      }
    }

    private void mTreeListBreakpoints_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
    {
      if (e.Node.Equals(mHaltedNode))
      {
        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
      }
    }

    /// <summary>
    /// Scans only the top-level nodes and matches by statement through the model, not by reference,
    /// so a different object for the same statement still matches. Returns null when nothing
    /// matches.
    /// </summary>
    private TreeListNode FindBreakpointInTreelist(IBreakpoint breakpointToFind)
    {
      TreeListNode foundNode = null;
      foreach (TreeListNode node in mTreeListBreakpoints.Nodes)
      {
        var item = node["ID"] as IBreakpointItem;
        if (Model.CompareStatemenents(item.Statement, breakpointToFind.Statement))
        {
          foundNode = node;
          break;
        }
      }
      return foundNode;
    }

    /// <summary>
    /// Runs before the model changes its breakpoints. Locking reloads and suspending painting keep
    /// the tree from reading the list while it changes, and model_AfterBreakpointAdded must follow
    /// to undo both.
    /// </summary>
    private void model_BeforeBreakpointAdded(object sender, EventArgs e)
    {
      mTreeListBreakpoints.LockReloadNodes();
      mTreeListBreakpoints.BeginUpdate();
    }

    private void model_AfterBreakpointAdded(object sender, EventArgs e)
    {
      mTreeListBreakpoints.UnlockReloadNodes();
      mTreeListBreakpoints.EndUpdate();
    }

    /// <summary>
    /// Rebuilds the combo as the "all" entry followed by the Name column caption when that column
    /// is visible. The earlier selection is kept if its caption is still present; otherwise "all"
    /// is selected.
    /// </summary>
    protected void InitializeSearchComboBox()
    {
      string selected = "";
      if (mComboBoxSearchColumns.SelectedItem != null)
      {
        selected = mComboBoxSearchColumns.SelectedItem.ToString();
      }
      mComboBoxSearchColumns.Items.Clear();
      bool sel = false;
      mComboBoxSearchColumns.Items.Add(Resources.SearchComboBoxAll);
      sel |= AddSearchColumn(mComboBoxSearchColumns, colName, selected);
      if (!sel)
      {
        mComboBoxSearchColumns.SelectedItem = Resources.SearchComboBoxAll;
      }
    }

    private void InitializeContextMenu()
    {
      this.mDeleteBreakpointToolStripMenuItem.Image = Resources.DelBreakPoint;
      this.mEnableDisableBreakpointToolStripMenuItem.Image = Resources.EnableBreakPointCriteria;
      this.mDeleteAllBreakpointsToolStripMenuItem.Image = Resources.DelAllBreakPointCriteria;
      this.mDisableAllBreakpointsToolStripMenuItem.Image = Resources.DisableBreakPointCriteria2;
      this.mGoToSourceCodeToolStripMenuItem.Image = Resources.GotoSourceCode;
    }

    /// <summary>
    /// Adds a visible column's caption and returns true only when it matches the earlier selection,
    /// so the caller knows whether the selection was restored. An empty earlier selection never
    /// matches.
    /// </summary>
    protected bool AddSearchColumn(ComboBox comboBox, TreeListColumn column, string selectedItem)
    {
      bool result = false;

      if (column.Visible)
      {
        comboBox.Items.Add(column.Caption);

        if (selectedItem != "" && selectedItem == column.Caption)
        {
          comboBox.SelectedItem = selectedItem;
          result = true;
        }
      }

      return result;
    }

    private void BreakpointsListControl_Load(object sender, EventArgs e)
    {
      // Replaces the designer's type-only binding with the model's live list.
      mTreeListBreakpoints.DataSource = mModel.BreakpointsList;
      mTreeListService.InitAppearance();
      mTreeListBreakpoints.FilterNodes();
      mTreeListBreakpoints.ContextMenuStrip = mBreakpointsContextMenuStrip;
    }

    private bool IsCellReadOnlyAtAll(IBreakpointItem model, TreeListColumn column)
    {
      return false;
    }

    /// <summary>
    /// Sorts names written as a bracketed number by their numeric value. "[10]" and "[9]" become 10
    /// and 9, giving a result of 1, so "[9]" sorts first instead of after "[10]" as it would as
    /// text. When the inner text does not parse as a 16-bit number, e.Result is left unchanged.
    /// </summary>
    private void mTreeListBreakpoints_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
    {
      string text1 = e.NodeValue1 as string;
      string text2 = e.NodeValue2 as string;
      if (e.Column.Name == "colName" && text1.Substring(0, 1) == "[" && text2.Substring(0, 1) == "[")
      {
        text1 = text1.Substring(1, text1.Length - 2);
        text2 = text2.Substring(1, text2.Length - 2);
        try
        {
          short int1 = Convert.ToInt16(text1);
          short int2 = Convert.ToInt16(text2);

          e.Result = int1 - int2;
        }
        catch (Exception)
        {
          // ignore
        }
      }
    }

    private void mTreeListBreakpoints_ValidateNode(object sender, ValidateNodeEventArgs e)
    {
      e.Valid = true; // Enable sorting of breakpoint list. Otherwise sort order is always ascending.
    }

    private void mSearchControl_OnFilterChanged(object sender, EventArgs e)
    {
      mTreeListBreakpoints.FilterNodes();
    }

    /// <summary>
    /// A node passes when its record's Name passes the current search filter while the Name column
    /// is visible, or when one of its children passes. A node without an IBreakpointItem record
    /// fails. While a filter is active, the parent of a passing node is expanded so that the match
    /// can be seen.
    /// </summary>
    private bool PassesFilter(TreeListNode node)
    {
      bool result = false;

      var data = mTreeListBreakpoints.GetDataRecordByNode(node) as IBreakpointItem;
      if (data == null)
      {
        return result;
      }

      string column = mComboBoxSearchColumns.SelectedItem.ToString();
      if (column == colName.Caption)
      {
        result = mSearchControl.CurrentFilter.PassesFilter(data.Name) && colName.Visible;
      }
      else
      {
        result = (mSearchControl.CurrentFilter.PassesFilter(data.Name)) && colName.Visible;
      }

      if (node.HasChildren)
      {
        foreach (TreeListNode childNode in node.Nodes)
        {
          // The || short-circuits, so once result is true this call evaluates no further children.
          result = result || PassesFilter(childNode);
        }
      }
      else
      {
        // nothing to do
      }

      if (result && mSearchControl.IsFiltered)
      {
        TreeListNode parentNode = node.ParentNode;
        if (parentNode != null)
        {
          parentNode.ExpandAll();
        }
      }

      return result;
    }

    private void mComboBoxSearchColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (mSearchControl != null && mSearchControl.SearchWords != null && mSearchControl.SearchWords.Count > 0)
      {
        mTreeListBreakpoints.FilterNodes();
      }
    }

    private void mTreeListBreakpoints_FilterNode(object sender, FilterNodeEventArgs e)
    {
      if (mModel == null || mModel.BreakpointsList == null)
      {
        return;
      }

      // Marking the event handled makes the tree use the visibility set here instead of its own
      // filtering. The early return above leaves the default behaviour in place.
      e.Handled = true;

      e.Node.Visible = PassesFilter(e.Node);
    }

    private void mTreeListBreakpoints_DoubleClick(object sender, EventArgs e)
    {
      GoToSourceCode();
    }

    private void mTreeListBreakpoints_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
    {
      // Hotfix (XtraTreeList) needed because of bug that has come with update from 13.1 to 16.1
      e.ImageIndex = -1;
    }

    /// <summary>
    /// On a right-click with no modifier keys over a cell, focuses that node and enables each
    /// context-menu item according to the model's rules for the breakpoint's file and start line.
    /// If the file is not found, the items keep their previous state.
    /// </summary>
    private void mTreeListBreakpoints_MouseUp(object sender, MouseEventArgs e)
    {
      TreeList tree = sender as TreeList;

      if (e.Button == MouseButtons.Right &&
          Control.ModifierKeys == Keys.None)
      {
        Point p = tree.PointToClient(Control.MousePosition);
        TreeListHitInfo info = tree.CalcHitInfo(p);

        if (info.HitInfoType == HitInfoType.Cell)
        {
          tree.FocusedNode = info.Node;

          TreeListNode node = info.Node;

          var breakpoint = node[colID] as IBreakpoint;
          IFile file = Model.GetFile(breakpoint.Statement.FileId, false, false);
          if (file != null)
          {
            int line = breakpoint.Statement.StartLine;
            mDeleteBreakpointToolStripMenuItem.Enabled = mModel.IsInsertRemoveBreakpointEnabled(file, line);
            mEnableDisableBreakpointToolStripMenuItem.Enabled = Model.IsEnableDisableBreakpointEnabled(file, line);
            mBreakTestSimulationToolStripMenuItem.Enabled = Model.IsBreakProgramSimulationEnabled(file, line);
            mDeleteAllBreakpointsToolStripMenuItem.Enabled = mModel.IsRemoveAllBreakpointsEnabled(file, line);
            mDisableAllBreakpointsToolStripMenuItem.Enabled = mModel.IsDisableAllBreakpointsEnabled(file, line);
          }
          else
          {
            // nothing to do
          }
        }
        else
        {
          // nothing to do
        }
      }
      else
      {
        // nothing to do
      }
    }

    private void mEnableDisableBreakpointToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ToggleBreakpointState();
    }

    /// <summary>
    /// Toggles whether the focused breakpoint halts the simulation, passing the item's own file to
    /// the model.
    /// </summary>
    private void mBreakTestSimulationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      TreeListNode node = mTreeListBreakpoints.FocusedNode;
      if (node != null)
      {
        var data = mTreeListBreakpoints.GetDataRecordByNode(node) as IBreakpointItem;

        Model.ToggleBreakProgramSimulation(data, data.File);
      }
      else
      {
        // nothing to do
      }
    }

    private void mDeleteAllBreakpointsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DeleteAllVisibleBreakpoints();
    }

    /// <summary>
    /// Shares the toolbar handler, so it disables only the breakpoints the filter left visible.
    /// </summary>
    private void mDisableAllBreakpointsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      btnDisableAllBreakpoints_Click(sender, e);
    }

    private void mDeleteBreakpointToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DeleteSelectedBreakpoint(mTreeListBreakpoints.FocusedNode);
    }

    private void mGoToSourceCodeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      GoToSourceCode();
    }

    /// <summary>
    /// Picks one of four state images: 1 when the model reports the breakpoint active, otherwise 0,
    /// plus 2 when it does not halt the simulation. An active breakpoint that does not halt gets 1
    /// + 2 = 3; an inactive one that halts gets 0.
    /// </summary>
    private void mTreeListBreakpoints_GetStateImage(object sender, GetStateImageEventArgs e)
    {
      var breakpointItem = e.Node[colID] as IBreakpointItem;
      int imageIndex = Model.GetBreakpointState(breakpointItem.File, breakpointItem.Breakpoint) == BreakpointState.eBreakpointActive ? 1 : 0;
      if (!breakpointItem.HaltSimulation)
      {
        imageIndex += 2;
      }
      e.NodeImageIndex = imageIndex;
    }

    private void btnDeleteBreakpoint_Click(object sender, EventArgs e)
    {
      DeleteSelectedBreakpoint(mTreeListBreakpoints.FocusedNode);
    }

    private void btnDeleteAllBreakpoints_Click(object sender, EventArgs e)
    {
      DeleteAllVisibleBreakpoints();
    }

    private void btnGoToSourceCode_Click(object sender, EventArgs e)
    {
      GoToSourceCode();
    }

    /// <summary>
    /// Returns the result of the model's delete, or false when no node is focused.
    /// </summary>
    private bool DeleteSelectedBreakpoint(TreeListNode selectedNode)
    {
      bool changed = false;

      if (selectedNode != null)
      {
        var data = mTreeListBreakpoints.GetDataRecordByNode(selectedNode) as IBreakpointItem;
        changed = Model.DeleteBreakpoint(data);
      }
      else
      {
        // nothing to do
      }

      return changed;
    }

    /// <summary>
    /// Collects only the top-level nodes the filter left visible, reading each breakpoint from the
    /// ID column, so hidden nodes are left out of bulk delete, enable and disable.
    /// </summary>
    private List<IBreakpoint> GetVisibleBreakpoints()
    {
      List<IBreakpoint> visibleBreakpoints = new List<IBreakpoint>();
      foreach (TreeListNode node in mTreeListBreakpoints.Nodes)
      {
        if (node.Visible)
        {
          visibleBreakpoints.Add(node[colID] as IBreakpoint);
        }
      }
      return visibleBreakpoints;
    }

    /// <summary>
    /// Asks for confirmation with No as the default button; nothing is deleted unless the user
    /// picks Yes.
    /// </summary>
    private void DeleteAllVisibleBreakpoints()
    {
      string message = Resources.ConfirmDeleteBreakpointsCriteria;
      if (DialogResult.Yes == MessageBox.Show(message, Resources.TitleDeleteAllBreakpoints, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
      {
        Model.DeleteBreakpoints(GetVisibleBreakpoints());
      }
    }

    private void GoToSourceCode()
    {
      if (mDebuggerComponent != null)
      {
        TreeListNode node = mTreeListBreakpoints.FocusedNode;
        if (node == null)
        {
          return;
        }
        var data = node[colID.FieldName] as IBreakpointItem;
        if (data == null)
        {
          return;
        }
        // Follows the ParentID links up to the top of the chain, so navigation always targets the
        // outermost item.
        while (data.ParentID != null)
        {
          data = data.ParentID;
        }
        mDebuggerComponent.NavigateToBreakpoint(data);
      }
    }

    /// <summary>
    /// Cancelling here keeps the menu closed when no node is focused.
    /// </summary>
    private void mBreakpointsContextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      TreeListNode node = mTreeListBreakpoints.FocusedNode;
      if (node == null)
      {
        e.Cancel = true;
      }
    }

    private void btnEnableAllBreakpoints_Click(object sender, EventArgs e)
    {
      Model.EnableBreakpoints(GetVisibleBreakpoints(), true);
    }

    private void btnDisableAllBreakpoints_Click(object sender, EventArgs e)
    {
      Model.EnableBreakpoints(GetVisibleBreakpoints(), false);
    }

    /// <summary>
    /// Checking or unchecking the Enabled box toggles the focused breakpoint through the model
    /// instead of leaving the bound value to be written directly.
    /// </summary>
    private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
    {
      ToggleBreakpointState();
    }

    /// <summary>
    /// The Enabled checkbox and the context menu item both come here, and both act on the focused
    /// node.
    /// </summary>
    private void ToggleBreakpointState()
    {
      TreeListNode node = mTreeListBreakpoints.FocusedNode;      
      Model.EnableDisableBreakpoint(node[colID] as BreakpointItem, null);
    }

    /// <summary>
    /// Lets the cell editor open only when the model allows enabling or disabling at the
    /// breakpoint's file and start line. The negated result is passed to the shared service
    /// together with e, which can cancel the edit.
    /// </summary>
    private void mTreeListBreakpoints_ShowingEditor(object sender, CancelEventArgs e)
    {
      var breakpoint = this.mTreeListBreakpoints.FocusedNode[colID] as IBreakpointItem;
      IFile file = Model.GetFile(breakpoint.Statement.FileId, false, false);
      int line = breakpoint.Statement.StartLine;
      bool isToggleBreakpointEnabled = Model.IsEnableDisableBreakpointEnabled(file, line);

      mTreeListService.ShowingEditor(e, false, !isToggleBreakpointEnabled);
    }
  }
}
