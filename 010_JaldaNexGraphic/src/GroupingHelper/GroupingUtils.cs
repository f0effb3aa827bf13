/*
 * Manages drag-and-drop reordering and axis grouping of signal rows in a DevExpress GridView whose
 * rows are GroupingPresenter objects supplied by an IGroupingPresenterListHost. The mouse handlers
 * start a drag once the pointer leaves the system drag rectangle, InternalDragOver turns the
 * pointer position into a drop target row handle, Paint draws an insertion line or tints the empty
 * area, and InternalDragDrop moves single rows or whole groups. Every move and grouping command
 * ends in ReorderSignals, which rewrites GroupOrder and RowOrder, then calls CheckRemoveGroups to
 * dissolve groups with one or no members, merge neighbouring single-axis runs and rebuild the axis
 * list. Many methods read mAxisList[0] as the single-axis group, and ClearAxisGroups is the method
 * here that puts one there.
 */
namespace JaldaNex.Graphic.GroupingHelper
{
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Linq;
   using System.Windows.Forms;

   using DevExpress.Data;
   using DevExpress.Utils.Drawing;
   using DevExpress.XtraGrid;
   using DevExpress.XtraGrid.Views.Base;
   using DevExpress.XtraGrid.Views.Grid;
   using DevExpress.XtraGrid.Views.Grid.ViewInfo;

   /// <summary>
   /// Holds the drag state shared by the event handlers in fields and properties, so the handlers
   /// must be wired to the same grid view passed to the constructor.
   /// </summary>
   internal class GroupingUtils
   {
      /// <summary>
      /// The view whose selection, row handles and appearance every method reads; group row handles
      /// from it are negative, data row handles zero or above.
      /// </summary>
      private GridView mGridView;
      /// <summary>
      /// Created for the view in the constructor and asked to scroll on every InternalDragOver
      /// call, so dragging near an edge scrolls the grid.
      /// </summary>
      private AutoScrollHelper mAutoScrollhelper;
      /// <summary>
      /// Set by MouseDown only when the left press lands on a valid row and cleared on every left
      /// press; MouseMove hands it to DoDragDrop as the drag data that the drag handlers read back
      /// by type.
      /// </summary>
      private GridHitInfo mDownHitInfo;

      /// <summary>
      /// List contains the axis with corresponding groups
      /// </summary>
      private List<AxisGroup> mAxisList = new List<AxisGroup>();

      /// <summary>
      /// Supplies the presenters in list order, row-kind tests and group helpers; SetPresenter
      /// writes into its slots during ReorderSignals, so its order is the order the grid shows
      /// after refresh.
      /// </summary>
      private IGroupingPresenterListHost mPresenterHost;

      private bool mHasAdditionalGroupRow;

      /// <summary>
      /// The row handle of drop target. int.MinValue if no drop is possible
      /// </summary>
      private int mDropTargetRowHandle = -1;

      /// <summary>
      /// True, if the dragging (drag enter) started on this control
      /// </summary>
      private bool mDraggingFromGrid;

      /// <summary>
      /// Stores the default color of the grid
      /// </summary>
      private Color mEmptySpaceDefaultColor;

      /// <summary>
      /// If true, all signals (not only the current selcted) in the group get selected as well
      /// </summary>
      private bool mGroupsAndAllChildrenSelected;

      /// <summary>
      /// When true with a target at or beyond the last row, ReorderSignals opens a new single-axis
      /// group after the last row instead of joining the last row's group, and Paint tints the
      /// empty area instead of drawing a line.
      /// </summary>
      internal bool DropBelowAllRows { get; set; }

      /// <summary>
      /// Reading the flag also clears it whenever the left mouse button is not held, so a drag that
      /// ended outside the grid's own handlers does not leave it set.
      /// </summary>
      internal bool DraggingFromGrid
      {
         get
         {
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
               this.mDraggingFromGrid = false;
            }

            return this.mDraggingFromGrid;
         }

         set
         {
            this.mDraggingFromGrid = value;
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether dropping is allowed on a signal
      /// </summary>
      internal bool InternalDropAllowed { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether internal dragging is allowed
      /// </summary>
      internal bool InternalDragAllowed { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether external dropping is allowed
      /// </summary>
      internal bool ExternalDropAllowed { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether external dragging is allowed
      /// </summary>
      internal bool ExternalDragAllowed { get; set; }

      /// <summary>
      /// Stores the external Drag and Drop permissions
      /// </summary>
      internal bool mExternalDropAllowed { get; set; }

      /// <summary>
      /// Gets or sets the YPosition of the drag and drop
      /// </summary>
      internal int YPosition { get; set; }

      /// <summary>
      /// Set by InternalDragOver: Up when the drag started at or below the current hit point, Down
      /// when it started above; the drop target finders read it to choose between the row before or
      /// after the pointer.
      /// </summary>
      internal Direction Direction { get; set; }

      /// <summary>
      /// Reads the view's empty-space back color once, so that MoveRows, Paint, MouseUp, DragLeave
      /// and InternalDragDrop can restore it after Paint tints it AliceBlue.
      /// </summary>
      internal GroupingUtils(IGroupingPresenterListHost presenterHost, GridView gridView, bool hasAdditionalGroupRow = false)
      {
         this.mPresenterHost = presenterHost;
         this.mHasAdditionalGroupRow = hasAdditionalGroupRow;
         this.mGridView = gridView;
         this.mAutoScrollhelper = new AutoScrollHelper(this.mGridView);
         this.mEmptySpaceDefaultColor = gridView.Appearance.Empty.BackColor;
         this.DraggingFromGrid = false;
      }

      /// <summary>
      /// Leaves a list of exactly one entry, flagged IsSingleAxis, at index 0; the rebuild in
      /// CheckRemoveGroups also keeps the first entry in front, so callers can use index 0 as the
      /// ungrouped axis.
      /// </summary>
      internal void ClearAxisGroups()
      {
         this.mAxisList.Clear();
         AxisGroup single = new AxisGroup();
         single.IsSingleAxis = true;
         this.AddAxisGroup(single);
      }

      internal void AddAxisGroup(AxisGroup axis)
      {
         this.mAxisList.Add(axis);
      }

      /// <summary>
      /// Uses the list indexer, so an index outside the list throws ArgumentOutOfRangeException.
      /// </summary>
      internal AxisGroup GetAxisGroup(int index)
      {
         return this.mAxisList[index];
      }

      /// <summary>
      /// Returns -1 when the axis group is not in the list, as List.IndexOf does.
      /// </summary>
      internal int GetAxisGroupIndex(AxisGroup axis)
      {
         return this.mAxisList.IndexOf(axis);
      }

      /// <summary>
      /// Holds int.MinValue when no drop is pending, a value at or beyond PresenterCount for a drop
      /// after the last row, a negative group row handle for a drop at a group header, or a data
      /// row handle.
      /// </summary>
      public int DropTargetRowHandle
      {
         get
         {
            return this.mDropTargetRowHandle;
         }

         set
         {
            this.mDropTargetRowHandle = value;
            // Invalidating on every assignment makes Paint redraw the insertion marker each time
            // the target moves, including when it is cleared to int.MinValue.
            this.mGridView.GridControl.Invalidate();
         }
      }

      /// <summary>
      /// Moves the current selection as loose rows into the target's axis group via ReorderSignals
      /// with MoveRows.
      /// </summary>
      internal void MoveRows(int sourceRow)
      {
         // Dropping a row onto its own position changes nothing, so the reorder is skipped.
         if (sourceRow == this.DropTargetRowHandle)
         {
            return;
         }

         if (this.mGridView.SelectedRowsCount == 0)
         {
            return;
         }

         // Returns null when a group row is among the selection; ReorderSignals then returns at
         // once, so the drop has no effect.
         List<GroupingPresenter> selectedSignals = this.GetSelectedSignalsWithoutGroup();
         this.ReorderSignals(selectedSignals, ActionType.MoveRows);
         // Clears the AliceBlue tint that Paint sets for a drop below all rows.
         this.mGridView.Appearance.Empty.BackColor = this.mEmptySpaceDefaultColor;
      }

      /// <summary>
      /// Moves selected groups as whole blocks, keeping each row's axis group;
      /// mGroupsAndAllChildrenSelected, set by DragAllowedForSelection, decides whether selected
      /// data rows are taken directly or expanded from their group rows.
      /// </summary>
      private void MoveGroups()
      {
         int selectedRowsCount = 0;
         selectedRowsCount = this.mGridView.SelectedRowsCount;
         if (selectedRowsCount == 0)
         {
            return;
         }

         // selectedSignals collects in selection order; allSelectedSignals is the same set rebuilt
         // in the host's list order.
         List<GroupingPresenter> selectedSignals = new List<GroupingPresenter>();
         List<GroupingPresenter> allSelectedSignals = new List<GroupingPresenter>();

         for (int i = 0; i < selectedRowsCount; i++)
         {
            int selectedRowHandle = this.mGridView.GetSelectedRows()[i];
            // When every child of each selected group is also selected, the selected data rows
            // already cover the groups, so each non-negative handle maps straight to its presenter
            // and group handles are skipped.
            if (this.mGroupsAndAllChildrenSelected)
            {
               if (selectedRowHandle >= 0)
               {
                  selectedSignals.Add(this.mPresenterHost.GetPresenter(selectedRowHandle));
               }
            }
            else
            {
               if (selectedRowHandle >= 0)
               {
                  if (this.mPresenterHost.IsGroupRow(selectedRowHandle))
                  {
                     selectedRowHandle = this.mGridView.GetParentRowHandle(selectedRowHandle);
                  }
               }

               if (selectedRowHandle >= 0)
               {
                  return;
               }

               // Adds the presenter of every child of a group row, resolved through its data
               // source index.
               for (int j = 0; j < this.mGridView.GetChildRowCount(selectedRowHandle); j++)
               {
                  int selectedDataRow = this.mGridView.GetDataSourceRowIndex(this.mGridView.GetChildRowHandle(selectedRowHandle, j));
                  selectedSignals.Add(this.mPresenterHost.GetPresenter(selectedDataRow));
               }
            }
         }

         // Filtering the host list by membership puts the moved rows in their current display
         // order whatever the selection order was, and keeps each presenter once even if it was
         // collected twice.
         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            GroupingPresenter presenter = this.mPresenterHost.GetPresenter(i);
            if (presenter != null && selectedSignals.Contains(presenter))
            {
               allSelectedSignals.Add(presenter);
            }
         }

         this.ReorderSignals(allSelectedSignals, ActionType.MoveGroups);
      }

      /// <summary>
      /// Checks if the current selection allows dragging
      /// </summary>
      /// <returns>Returns true if dragging is allowed</returns>
      internal bool DragAllowedForSelection()
      {
         int[] selectionArray = this.mGridView.GetSelectedRows();

         int selectedSignals = 0;
         int selectedGroups = 0;
         bool xSignalsAreSelected = false;
         // Starts true and is cleared by the first unselected child found, or at the end when no
         // group is selected at all.
         this.mGroupsAndAllChildrenSelected = true;

         List<int> childsOfSelectedGroups = new List<int>();

         foreach (int x in selectionArray)
         {
            if (this.mPresenterHost.IsXSignalRow(x))
            {
               xSignalsAreSelected = true;
            }

            if (this.mPresenterHost.IsGroupRow(x))
            {
               selectedGroups++;

               // A group row reported with a non-negative handle is replaced by its parent group
               // handle, so the children below are enumerated from the grid's group row.
               int selectedRowHandle = x;

               if (x >= 0)
               {
                  selectedRowHandle = this.mGridView.GetParentRowHandle(x);
               }

               for (int i = 0; i < this.mGridView.GetChildRowCount(selectedRowHandle); i++)
               {
                  int selectedDataRow = this.mGridView.GetDataSourceRowIndex(this.mGridView.GetChildRowHandle(selectedRowHandle, i));

                  if (!this.mGridView.IsRowSelected(selectedDataRow))
                  {
                     this.mGroupsAndAllChildrenSelected = false;
                     break;
                  }

                  if (!this.mPresenterHost.IsGroupRow(selectedDataRow))
                  {
                     if (!childsOfSelectedGroups.Contains(selectedDataRow))
                     {
                        childsOfSelectedGroups.Add(selectedDataRow);
                     }
                  }
               }
            }
            else
            {
               selectedSignals++;
            }
         }

         // Without selected groups the flag must be false, otherwise MoveGroups and the drag
         // handlers would treat a plain row selection as a whole-group move.
         if (selectedGroups == 0)
         {
            this.mGroupsAndAllChildrenSelected = false;
         }

         if (xSignalsAreSelected)
         {
            return false;
         }

         // Mixed selection: accepted only when the loose signals are exactly the children of fully
         // selected groups.
         if (selectedGroups > 0 && selectedSignals > 0)
         {
            if (this.mGroupsAndAllChildrenSelected && childsOfSelectedGroups.Count == selectedSignals)
            {
               return true;
            }

            return false;
         }
         else if (selectedGroups > 0 || selectedSignals > 0)
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// When the grid is grouped, each presenter in a common axis whose group has one child left
      /// is moved to the single axis and its axis dropped; a group with no children only loses its
      /// axis. Afterwards the axis list is rebuilt from presenter order and grouping is switched
      /// through CheckCommonAxis.
      /// </summary>
      internal void CheckRemoveGroups()
      {
         // The dissolve pass needs group rows to exist, so it runs only while the grid is grouped;
         // the list rebuild below runs in either case.
         if (this.mGridView.GroupCount > 0)
         {
            // BeginSort holds back re-sorting while presenters and group rows change, until the
            // EndSort below.
            this.mGridView.BeginSort();

            List<int> singleGroupsToRemove = new List<int>();
            List<GroupingPresenter> signalsToChangeGroup = new List<GroupingPresenter>();

            for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
            {
               GroupingPresenter presenter = this.mPresenterHost.GetPresenter(i);
               if (!presenter.AxisGroup.IsSingleAxis)
               {
                  // The row handle for list index i is needed because the parent lookup and the
                  // child count work on grid handles.
                  int selectedRowHandle = this.mGridView.GetRowHandle(i);
                  int groupRow = this.mGridView.GetParentRowHandle(selectedRowHandle);
                  int groupRowCount = this.mPresenterHost.GetChildRowCount(groupRow);

                  // A group with a single data row is not kept as a group, so that row joins the
                  // single axis at index 0.
                  if (groupRowCount == 1 && !this.mPresenterHost.IsGroupRow(selectedRowHandle))
                  {
                     AxisGroup groupToRemove = presenter.AxisGroup;
                     singleGroupsToRemove.Add(this.mGridView.GetParentRowHandle(selectedRowHandle));
                     this.mAxisList.Remove(groupToRemove);
                     presenter.AxisGroup = this.mAxisList[0];
                     signalsToChangeGroup.Add(presenter);
                  }
                  else if (groupRowCount == 0)
                  {
                     AxisGroup groupToRemove = presenter.AxisGroup;
                     singleGroupsToRemove.Add(this.mGridView.GetParentRowHandle(selectedRowHandle));
                     this.mAxisList.Remove(groupToRemove);
                  }
               }
            }

            // The move events are raised only after the whole scan, in reverse order of
            // collection.
            for (int i = signalsToChangeGroup.Count - 1; i >= 0; --i)
            {
               signalsToChangeGroup[i].RaiseMovedToSingleAxis();
            }

            // Group rows are removed through the host after the scan, from the last collected to
            // the first.
            for (int i = singleGroupsToRemove.Count - 1; i >= 0; --i)
            {
               this.mPresenterHost.RemoveAxisGroup(singleGroupsToRemove[i]);
            }

            // Dissolving groups can leave single-axis runs with different GroupOrder values next
            // to each other; this joins them into one group before EndSort.
            this.ConnectNeighbourSingleGroups();
            this.mGridView.EndSort();
         }

         this.mGridView.RefreshData();

         // Rebuilds the axis list from the display order: the single axis first, then each common
         // axis where it differs from the last one added. Example: presenter axes S, A, A, S, B
         // give S, A, B.
         List<AxisGroup> tmpList = new List<AxisGroup>();
         tmpList.Add(this.mAxisList[0]);
         AxisGroup lastAxis = this.mAxisList[0];
         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            AxisGroup currentAxis = this.mPresenterHost.GetPresenter(i).AxisGroup;
            if (!currentAxis.IsSingleAxis && (currentAxis != lastAxis))
            {
               tmpList.Add(currentAxis);
               lastAxis = currentAxis;
            }
         }

         this.mAxisList = tmpList;

         this.CheckCommonAxis();
      }

      /// <summary>
      /// Walks the presenters in list order and renumbers single-axis rows that follow another
      /// single-axis run with a different GroupOrder into that run. Example: (GroupOrder, RowOrder)
      /// pairs (0,0)S, (0,1)S, (1,2)S, (1,3)S, (2,4)A become (0,0), (0,1), (0,2), (0,3), (2,4).
      /// </summary>
      private void ConnectNeighbourSingleGroups()
      {
         if (this.mPresenterHost.PresenterCount < 1)
         {
            return;
         }

         GroupingPresenter presenter = this.mPresenterHost.GetPresenter(0);
         if (presenter == null)
         {
            return;
         }

         // Tracks the current run: its GroupOrder, whether it is single-axis, and the last
         // RowOrder given out in it.
         int groupOrder = presenter.GroupOrder;
         bool isSingleGroup = presenter.AxisGroup.IsSingleAxis;
         int rowOrder = presenter.RowOrder;

         for (int i = 1; i < this.mPresenterHost.PresenterCount; ++i)
         {
            GroupingPresenter currentPresenter = this.mPresenterHost.GetPresenter(i);
            if (currentPresenter != null)
            {
               // Same group as the run: only the running RowOrder advances.
               if (currentPresenter.GroupOrder == groupOrder)
               {
                  rowOrder = currentPresenter.RowOrder;
               }
               else if (isSingleGroup && currentPresenter.AxisGroup.IsSingleAxis)
               {
                  // The row takes the run's GroupOrder and the next RowOrder, so the two
                  // single-axis groups become one.
                  int groupingId = currentPresenter.GroupOrder;
                  while (i < this.mPresenterHost.PresenterCount && currentPresenter.GroupOrder == groupingId)
                  {
                     currentPresenter.GroupOrder = groupOrder;
                     currentPresenter.RowOrder = ++rowOrder;
                     ++i;
                  }

                  // Steps back one so the outer loop's increment resumes at the row where the
                  // inner loop stopped.
                  --i;
               }
               else
               {
                  groupOrder = currentPresenter.GroupOrder;
                  isSingleGroup = currentPresenter.AxisGroup.IsSingleAxis;
                  rowOrder = currentPresenter.RowOrder;
               }
            }
         }
      }

      /// <summary>
      /// A drag that is not internal may always leave the grid; an internal drag may leave only
      /// with a selection that DragAllowedForSelection accepts.
      /// </summary>
      internal void SetExternalDragAllowed(bool internalDrag)
      {
         if (!internalDrag)
         {
            this.ExternalDragAllowed = true;
            return;
         }

         this.ExternalDragAllowed = this.DragAllowedForSelection();
      }

      /// <summary>
      /// Snaps a drop target to group boundaries when whole groups are dragged, so a group is never
      /// placed inside another group.
      /// </summary>
      internal int FindDropTargetGroupHandle(int sourceHandle, int targetHandle)
      {
         int dropRowHandle = targetHandle;

         // An X-signal row is never a target: the target becomes row handle 1 when the grid is not
         // grouped or the first two presenters share an axis, and group handle -2 otherwise.
         if (this.mPresenterHost.IsXSignalRow(targetHandle))
         {
            GroupingPresenter firstPresenter = this.mPresenterHost.GetPresenter(0);
            GroupingPresenter secondPresenter = this.mPresenterHost.GetPresenter(1);

            if (this.mGridView.GroupCount > 0 && firstPresenter != null && secondPresenter != null)
            {
               if (firstPresenter.AxisGroup == secondPresenter.AxisGroup)
               {
                  targetHandle = 1;
               }
               else
               {
                  targetHandle = -2;
               }
            }
            else
            {
               targetHandle = 1;
            }
         }

         // Past the last row the drop goes to the end of the list; group rows and single-axis rows
         // are valid targets as they are.
         if (targetHandle >= this.mPresenterHost.PresenterCount)
         {
            dropRowHandle = this.mPresenterHost.PresenterCount;
         }
         else if (this.mPresenterHost.IsGroupRow(targetHandle))
         {
            dropRowHandle = targetHandle;
         }
         else if (this.mPresenterHost.GetAxisGroup(targetHandle).IsSingleAxis)
         {
            dropRowHandle = targetHandle;
         }
         else if (this.Direction == Direction.Down)
         {
            // Dragging down into a grouped row places the group after the row's group: at the end
            // when that group holds the last row, otherwise at the following group row.
            int lastHandle = this.mPresenterHost.GetLastRowHandleInTheGroup(this.mGridView.GetParentRowHandle(targetHandle));
            if (lastHandle >= this.mPresenterHost.PresenterCount - 1)
            {
               dropRowHandle = this.mPresenterHost.PresenterCount;
            }
            else
            {
               // With DevExpress numbering group rows -1, -2, ... from top to bottom, one less
               // than the parent handle names the following group row.
               dropRowHandle = this.mGridView.GetParentRowHandle(targetHandle) - 1;
            }
         }
         else
         {
            // Dragging up into a grouped row places the group before the row's group header.
            dropRowHandle = this.mGridView.GetParentRowHandle(targetHandle);
         }

         return dropRowHandle;
      }

      /// <summary>
      /// Rewrites RowOrder as 0 to n-1 in list order and raises GroupOrder each time a row's axis
      /// differs from the previous row's. Example: axes S, A, A, S give GroupOrder 0, 1, 1, 2.
      /// </summary>
      internal void ReorderGroupingList()
      {
         int rowOrder = 0;
         int groupOrder = 0;

         // Comparing against the single axis at index 0 lets leading single-axis rows keep
         // GroupOrder 0.
         AxisGroup lastAxisGroup = this.mAxisList[0];

         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            GroupingPresenter presenter = this.mPresenterHost.GetPresenter(i);

            // A change of axis object, not of name, starts a new group number.
            if (presenter != null && presenter.AxisGroup != lastAxisGroup)
            {
               ++groupOrder;
               lastAxisGroup = presenter.AxisGroup;
            }

            presenter.GroupOrder = groupOrder;
            presenter.RowOrder = rowOrder;
            ++rowOrder;
         }
      }

      /// <summary>
      /// Splits the list into unselected and selected rows, finds the insertion point from
      /// DropTargetRowHandle, and rewrites the host slots in three passes: unselected rows before
      /// the point, the selection, then the remaining unselected rows, renumbering GroupOrder and
      /// RowOrder. It then cleans up groups, builds a legend entry per row, and reports the old row
      /// orders to the host.
      /// </summary>
      private void ReorderSignals(List<GroupingPresenter> selectedSignals, ActionType action)
      {
         if (selectedSignals == null || selectedSignals.Count < 1)
         {
            return;
         }

         // Selection notifications stay locked until the host has been told about the move at the
         // end; the early return above happens before the lock, so nothing is left locked.
         this.mPresenterHost.LockSelectionChanged = true;
         this.mGridView.BeginSort();

         // Get all signals which are not selected
         List<GroupingPresenter> unselectedSignals = new List<GroupingPresenter>();
         // Keeps the unselected rows in current list order so the passes below can merge them with
         // the selection.
         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            if (!selectedSignals.Contains(this.mPresenterHost.GetPresenter(i)))
            {
               unselectedSignals.Add(this.mPresenterHost.GetPresenter(i));
            }
         }

         int newGroupOrder = -1;
         int newRowOrder = 0;
         AxisGroup newGroup = null;
         GroupingPresenter currentPresenter = null;

         // Target past the last row: the insertion point is after the last presenter, either in a
         // new single-axis group or in the last row's group.
         if (this.DropTargetRowHandle >= this.mPresenterHost.PresenterCount)
         {
            currentPresenter = this.mGridView.GetRow(this.mPresenterHost.PresenterCount - 1) as GroupingPresenter;

            // A new GroupOrder one above the last row's with RowOrder 0 puts every unselected row
            // before the selection.
            if (this.DropBelowAllRows)
            {
               newGroupOrder = currentPresenter.GroupOrder + 1;
               newRowOrder = 0;
               newGroup = this.GetAxisGroup(0);
            }
            else
            {
               newGroupOrder = currentPresenter.GroupOrder;
               newRowOrder = currentPresenter.RowOrder + 1;
               newGroup = currentPresenter.AxisGroup;
            }
         }
         else if (this.mPresenterHost.IsGroupRow(this.DropTargetRowHandle))
         {
            // Group handle -1 puts the selection before everything, in the single axis; GroupOrder
            // -1 lets no unselected row pass the first loop.
            if (this.DropTargetRowHandle == -1)
            {
               newGroupOrder = -1;
               newRowOrder = 0;
               newGroup = this.GetAxisGroup(0);
            }
            else
            {
               // Other group rows: the insertion point is after the last row of the group found
               // through the host, inheriting its axis.
               currentPresenter = this.mGridView.GetRow(this.mPresenterHost.GetLastRowHandleInTheGroup(this.DropTargetRowHandle + 1)) as GroupingPresenter;

               newGroupOrder = currentPresenter.GroupOrder;
               newRowOrder = currentPresenter.RowOrder + 1;
               newGroup = currentPresenter.AxisGroup;
            }
         }
         else if (this.DropTargetRowHandle != int.MinValue)
         {
            // A data row target puts the selection in that row's group, in front of that row.
            currentPresenter = this.mGridView.GetRow(this.DropTargetRowHandle) as GroupingPresenter;
            newGroupOrder = currentPresenter.GroupOrder;
            newRowOrder = currentPresenter.RowOrder;
            newGroup = currentPresenter.AxisGroup;
         }

         // CreateGroup always makes a new axis group and moves the selection into it, whatever
         // group the target had.
         if (action == ActionType.CreateGroup)
         {
            AxisGroup newAxisGroup = new AxisGroup();
            if (this.mPresenterHost.ShowCommonAxisNamingDialog)
            {
               // The sort batch is closed while the modal naming dialog runs and opened again
               // afterwards.
               this.mGridView.EndSort();

               AxisNameDialog dialog = new AxisNameDialog();
               dialog.AxisName = this.GetNewGroupName();
               dialog.ShowDialog();
               newAxisGroup.Name = dialog.AxisName;
               newAxisGroup.Caption = dialog.AxisName;

               this.mGridView.BeginSort();
            }
            else
            {
               newAxisGroup.Name = this.GetNewGroupName();
            }

            // Blends the first selected signal's color with white at 100/255 strength: each
            // channel is c * 100/255 + 155, so 0 becomes 155 and 255 stays 255. Example: a red
            // signal (255, 0, 0) gives the group color (255, 155, 155).
            int percent = 100;
            double aDiff = percent / 255.0;
            int aInv = 255 - percent;

            newAxisGroup.Color = Color.FromArgb((int)(aDiff * selectedSignals[0].SignalColor.R + aInv), (int)(aDiff * selectedSignals[0].SignalColor.G + aInv), (int)(aDiff * selectedSignals[0].SignalColor.B + aInv));
            this.AddAxisGroup(newAxisGroup);
            newGroup = newAxisGroup;
         }

         // Hold all swapping siganls to notify outside behavior (measurement code)
         List<int> backupRowOrder = new List<int>();

         // Backup containing Axis Groups to get the signal color
         for (int i = 0; i < this.mAxisList.Count; ++i)
         {
             // BackupIndex is read after CheckRemoveGroups has rebuilt mAxisList, so the legend
             // ids below reflect positions before the rebuild, and the single axis at index 0
             // yields id -1.
             this.mAxisList[i].BackupIndex = i;
         }

         // Example with MoveRows: rows P0 to P3 at (0,0), (0,1), (1,2), (1,3), P0 selected, target
         // P3. Pass one writes P1 as (0,0) and P2 as (1,1); P0 joins group 1 as (1,2) with P3's
         // axis; P3 follows as (1,3) without a new group. backupRowOrder becomes 1, 2, 0, 3.
         int newSignalRowOrder = 0;
         int newSignalGroupOrder = 0;
         int currentSignalGroup = -1;
         int sortedIndex = 0;
         int unSortedIndex = 0;
         int selectedIndex = 0;

         // First process the signals before the selection
         while (sortedIndex < unselectedSignals.Count && unSortedIndex < this.mPresenterHost.PresenterCount &&
             ((unselectedSignals[sortedIndex].GroupOrder < newGroupOrder) ||
             (unselectedSignals[sortedIndex].GroupOrder == newGroupOrder && unselectedSignals[sortedIndex].RowOrder < newRowOrder) ||
             (unselectedSignals[sortedIndex].GroupOrder == newGroupOrder && unselectedSignals[sortedIndex].RowOrder == newRowOrder && action == ActionType.CreateGroup)))
         {
            // Each pass writes the next host slot in turn and reads it back, so unSortedIndex
            // always names the slot just filled.
            this.mPresenterHost.SetPresenter(unselectedSignals[sortedIndex], unSortedIndex);

            GroupingPresenter currentSignal = this.mPresenterHost.GetPresenter(unSortedIndex);
            if (currentSignal == null)
            {
               break;
            }

            // Maintain groups
            backupRowOrder.Add(currentSignal.RowOrder);

            // New Group
            if (currentSignalGroup != -1 && currentSignalGroup != currentSignal.GroupOrder)
            {
               ++newSignalGroupOrder;
            }

            currentSignalGroup = currentSignal.GroupOrder;

            // Set again new order
            currentSignal.GroupOrder = newSignalGroupOrder;
            currentSignal.RowOrder = newSignalRowOrder++;

            ++sortedIndex;
            ++unSortedIndex;
         }

         // Handle new group
         if (action == ActionType.MoveRows && newGroupOrder == currentSignalGroup)
         {
            // nothing to do
         }
         else
         {
            // Outside the case of moving rows into the group that ends just before the insertion
            // point, the selection starts a new GroupOrder; -1 stops the next loop from raising it
            // again on its first row.
            ++newSignalGroupOrder;
            currentSignalGroup = -1;
         }

         // Second process the selection
         while (unSortedIndex < this.mPresenterHost.PresenterCount && selectedIndex < selectedSignals.Count)
         {
            this.mPresenterHost.SetPresenter(selectedSignals[selectedIndex], unSortedIndex);

            GroupingPresenter currentSignal = this.mPresenterHost.GetPresenter(unSortedIndex);
            if (currentSignal == null)
            {
               break;
            }

            // Maintain groups
            backupRowOrder.Add(currentSignal.RowOrder);

            // Only MoveGroups keeps the selection's own group boundaries; for MoveRows and
            // CreateGroup all selected rows share one GroupOrder.
            if (action == ActionType.MoveGroups && currentSignalGroup != -1 && currentSignalGroup != currentSignal.GroupOrder)
            {
               ++newSignalGroupOrder;
            }

            currentSignalGroup = currentSignal.GroupOrder;

            // Set again new order
            currentSignal.GroupOrder = newSignalGroupOrder;
            currentSignal.RowOrder = newSignalRowOrder++;

            // Set new axis group
            if (action == ActionType.CreateGroup || action == ActionType.MoveRows)
            {
               // MoveRows and CreateGroup give each moved row the target axis; MoveGroups leaves
               // the rows' axes unchanged.
               currentSignal.AxisGroup = newGroup;

               // Add an extra visible qualitity flag for the x axis
               if (newGroup.IsSingleAxis)
               {
                  currentSignal.RaiseMovedToSingleAxis();
               }
            }

            ++selectedIndex;
            ++unSortedIndex;
         }

         // Handle end of group
         if (action != ActionType.MoveRows || (sortedIndex < unselectedSignals.Count && newGroupOrder != unselectedSignals[sortedIndex].GroupOrder))
         {
            // After the selection a new GroupOrder opens, unless rows are being moved into the
            // group of the next unselected row.
            ++newSignalGroupOrder;
            currentSignalGroup = -1;
         }
         else
         {
            if (action == ActionType.MoveRows)
            {
               // The next unselected row still belongs to the target group, so its old GroupOrder
               // is taken as the current one and it continues the selection's group number.
               currentSignalGroup = newGroupOrder;
            }
         }

         // And last all signals behind the selection
         while (unSortedIndex < this.mPresenterHost.PresenterCount && sortedIndex < unselectedSignals.Count)
         {
            // The rows behind the insertion point fill the remaining slots, raising GroupOrder at
            // each change of their old GroupOrder.
            this.mPresenterHost.SetPresenter(unselectedSignals[sortedIndex], unSortedIndex);

            GroupingPresenter currentSignal = this.mPresenterHost.GetPresenter(unSortedIndex);
            if (currentSignal == null)
            {
               break;
            }

            // Maintain groups
            backupRowOrder.Add(currentSignal.RowOrder);

            // New Group
            if (currentSignalGroup != -1 && currentSignalGroup != currentSignal.GroupOrder)
            {
               ++newSignalGroupOrder;
            }

            currentSignalGroup = currentSignal.GroupOrder;

            // Set again new order
            currentSignal.GroupOrder = newSignalGroupOrder;
            currentSignal.RowOrder = newSignalRowOrder++;

            ++sortedIndex;
            ++unSortedIndex;
         }

         // Ends the sort batch opened at the start and refreshes, so the grid reflects the new
         // slot order before groups are checked.
         this.mGridView.EndSort();
         this.mGridView.RefreshData();

         // Dissolves groups the move left with one or no rows, joins neighbouring single-axis
         // runs, rebuilds the axis list and switches grid grouping.
         this.CheckRemoveGroups();

         // Builds one legend entry per presenter in the new order, after CheckRemoveGroups may
         // have moved rows to the single axis.
         List<LegendAxisDataNet> groups = new List<LegendAxisDataNet>();

         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            GroupingPresenter presenter = this.mPresenterHost.GetPresenter(i);
            AxisGroup axis = presenter.AxisGroup;
            LegendAxisDataNet group = new LegendAxisDataNet();
            group.mAxisName = axis.Name;
            group.mAxisCaption = axis.Caption;
            // ColorTranslator.ToWin32 packs the color as a Win32 COLORREF value.
            group.mAxisColor = System.Drawing.ColorTranslator.ToWin32(axis.Color);
            // Example: the single axis, backed up at index 0, gets id -1; the first common axis,
            // at index 1, gets id 0.
            group.mAxisId = axis.BackupIndex - 1;
            groups.Add(group);
         }

         // backupRowOrder lists each slot's RowOrder from before the move, in the new order, so
         // the host can map old positions to new ones.
         this.mPresenterHost.MoveSignals(backupRowOrder, groups);
         this.mPresenterHost.LockSelectionChanged = false;
         this.mPresenterHost.RefreshSelection();
      }

      /// <summary>
      /// Sets the grouping through the host: with 0 and Ascending when any presenter belongs to a
      /// common axis, with -1 and None when all rows are single-axis, then refreshes.
      /// </summary>
      internal void CheckCommonAxis()
      {
         this.mGridView.BeginSort();
         bool foundCommonAxis = false;

         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            if (!this.mPresenterHost.GetAxisGroup(i).IsSingleAxis)
            {
               foundCommonAxis = true;
               break;
            }
         }

         // Checks every presenter's axis, so one grouped row anywhere is enough to keep the grid
         // grouped.
         if (foundCommonAxis)
         {
            this.mPresenterHost.SetGroupOrder(0, ColumnSortOrder.Ascending);
         }
         else
         {
            this.mPresenterHost.SetGroupOrder(-1, ColumnSortOrder.None);
         }

         this.mGridView.EndSort();

         this.mGridView.RefreshData();
      }

      /// <summary>
      /// Creates a new axis group from at least two selected data rows and places it after the
      /// focused row or after the focused row's group; a selected group row cancels the command.
      /// </summary>
      internal void GroupSelectedSignals(bool createGroupRow = false)
      {
         // A single row does not make a group; CheckRemoveGroups would also dissolve a one-row
         // group.
         if (this.mGridView.SelectedRowsCount < 2)
         {
            return;
         }

         List<GroupingPresenter> selectedSignals = new List<GroupingPresenter>();
         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            int rowHandle = this.mGridView.GetRowHandle(i);
            if (this.mGridView.IsRowSelected(rowHandle))
            {
               // Returns before any change, so the selection stays as it was.
               if (this.mPresenterHost.IsGroupRow(rowHandle))
               {
                  return;
               }

               selectedSignals.Add(this.mPresenterHost.GetPresenter(i));
            }
         }

         // Set drop target row handle to last selected row or end of grid
         this.DropTargetRowHandle = this.mGridView.FocusedRowHandle;
         // The focused row decides where the new group goes; in the CreateGroup pass the row at
         // the target position also stays before the selection.
         GroupingPresenter focusedPresenter = this.mGridView.GetRow(this.DropTargetRowHandle) as GroupingPresenter;
         double commonGroup = focusedPresenter.GroupOrder;
         if (!focusedPresenter.AxisGroup.IsSingleAxis)
         {
            // When the focused row is in a common axis, the target moves to the last row with the
            // same GroupOrder, scanning from the end down to index 1, so the new group does not
            // split the existing one.
            for (int i = this.mPresenterHost.PresenterCount - 1; i > 0; --i)
            {
               if (this.mPresenterHost.GetPresenter(i).GroupOrder == commonGroup)
               {
                  this.DropTargetRowHandle = this.mGridView.GetRowHandle(i);
                  break;
               }
            }
         }

         // selectedSignals is in list order, so the new group keeps the rows' relative order.
         this.ReorderSignals(selectedSignals, ActionType.CreateGroup);

         // The group row is created only after ReorderSignals has renumbered the rows and rebuilt
         // the groups.
         if (createGroupRow)
         {
            this.mPresenterHost.CreateGroupRow(selectedSignals);
         }

         // Scrolls the focused row into view after the reorder and gives keyboard focus back to
         // the grid.
         this.mGridView.MakeRowVisible(this.mGridView.FocusedRowHandle);
         this.mGridView.GridControl.Focus();
      }

      /// <summary>
      /// Dissolves each group touched by the selection: a selected data row stands for its parent
      /// group. Every child moves to the single axis, their former axes leave the list, the group
      /// rows go through the host, and orders are renumbered.
      /// </summary>
      internal void RemoveSelectedGroup()
      {
         int[] oldSelection = this.mGridView.GetSelectedRows();
         List<int> selectedSignals = new List<int>();
         List<int> groupsToRemove = new List<int>();
         for (int i = 0; i < oldSelection.Count(); ++i)
         {
            int rowHandle = oldSelection[i];

            // Data rows are replaced by their parent group handle, so selecting any row of a group
            // selects the whole group.
            if (rowHandle >= 0)
            {
               rowHandle = this.mGridView.GetParentRowHandle(rowHandle);
            }

            // row Handle is a group source (with - sign)
            if (rowHandle < 0 && !groupsToRemove.Contains(rowHandle))
            {
               groupsToRemove.Add(rowHandle);

               // remove all children
               for (int j = 0; j < this.mGridView.GetChildRowCount(rowHandle); ++j)
               {
                  int childHandle = this.mGridView.GetChildRowHandle(rowHandle, j);
                  selectedSignals.Add(childHandle);
               }
            }
         }

         foreach (int rowHandle in selectedSignals)
         {
             GroupingPresenter currentPresenter = this.mGridView.GetRow(rowHandle) as GroupingPresenter;
            // Removes the former axis from the list once, skipping the single axis at index 0.
            if (currentPresenter.AxisGroup != this.mAxisList[0] && this.mAxisList.Contains(currentPresenter.AxisGroup))
            {
               this.mAxisList.Remove(currentPresenter.AxisGroup);
            }

            currentPresenter.AxisGroup = this.mAxisList[0];
            currentPresenter.RaiseMovedToSingleAxis();
         }

         // Group rows are removed from the last collected to the first.
         for (int i = groupsToRemove.Count - 1; i >= 0; --i)
         {
            this.mPresenterHost.RemoveAxisGroup(groupsToRemove[i]);
         }

         // CheckRemoveGroups rebuilds the axis list and grouping; ReorderGroupingList then
         // renumbers GroupOrder and RowOrder in list order.
         this.CheckRemoveGroups();
         this.ReorderGroupingList();
         this.mGridView.GridControl.Focus();
      }

      /// <summary>
      /// Takes selected rows of common axes out of their groups: runs of selected rows are gathered
      /// per parent group, a run covering the whole group dissolves that group, and a partial run
      /// is detached by DoRemoveSelectedSignalsFromGroup.
      /// </summary>
      internal void RemoveSelectedSignalsFromGroup()
      {
         List<int> selectedSignals = new List<int>();
         List<int> groupsToRemove = new List<int>();
         List<GroupingPresenter> selectedPresenter = new List<GroupingPresenter>();

         // 0 means no run has started yet, since group row handles are negative.
         int groupHandle = 0;

         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            int rowHandle = this.mGridView.GetRowHandle(i);

            // Remove a selected group
            if (this.mGridView.IsRowSelected(rowHandle))
            {
               GroupingPresenter currentPresenter = this.mGridView.GetRow(rowHandle) as GroupingPresenter;
               if (!currentPresenter.AxisGroup.IsSingleAxis)
               {
                  // The same parent group as the current run, or the first selected grouped row:
                  // the run continues.
                  if (groupHandle == 0 || (groupHandle == this.mGridView.GetParentRowHandle(rowHandle)))
                  {
                     if (groupHandle == 0)
                     {
                        groupHandle = this.mGridView.GetParentRowHandle(rowHandle);
                     }
                  }
                  else
                  {
                     // The parent changed, so the previous run is closed: a run covering every
                     // child of its group removes the group, a partial run is detached now.
                     if (selectedSignals.Count == this.mGridView.GetChildRowCount(groupHandle))
                     {
                        if (!groupsToRemove.Contains(groupHandle))
                        {
                           groupsToRemove.Add(groupHandle);
                        }
                     }
                     else
                     {
                        // Each partial run is detached with its own ReorderSignals call and host
                        // notification.
                        this.DoRemoveSelectedSignalsFromGroup(ref selectedPresenter, selectedSignals[0]);
                     }

                     selectedSignals.Clear();
                     selectedPresenter.Clear();

                     groupHandle = this.mGridView.GetParentRowHandle(rowHandle);
                  }

                  selectedSignals.Add(i);
                  selectedPresenter.Add(currentPresenter);
               }
            }
         }

         // Closes the last run, which the loop leaves open.
         if (selectedSignals.Count > 0)
         {
            if (selectedSignals.Count == this.mGridView.GetChildRowCount(groupHandle))
            {
               if (!groupsToRemove.Contains(groupHandle))
               {
                  groupsToRemove.Add(groupHandle);
               }
            }
            else
            {
               this.DoRemoveSelectedSignalsFromGroup(ref selectedPresenter, selectedSignals[0]);
            }
         }

         // Every child of a fully selected group moves to the single axis and loses its former
         // axis entry before the group row is removed.
         foreach (int currentGroupHandle in groupsToRemove)
         {
            for (int i = 0; i < this.mGridView.GetChildRowCount(currentGroupHandle); ++i)
            {
               int currentRowHandle = this.mGridView.GetChildRowHandle(currentGroupHandle, i);
               GroupingPresenter currentPresenter = this.mGridView.GetRow(currentRowHandle) as GroupingPresenter;
               if (currentPresenter.AxisGroup != this.mAxisList[0] && this.mAxisList.Contains(currentPresenter.AxisGroup))
               {
                  this.mAxisList.Remove(currentPresenter.AxisGroup);
               }

               currentPresenter.AxisGroup = this.mAxisList[0];
               currentPresenter.RaiseMovedToSingleAxis();
            }

            this.mPresenterHost.RemoveAxisGroup(currentGroupHandle);
         }

         this.CheckRemoveGroups();
         this.ReorderGroupingList();
         this.mGridView.GridControl.Focus();
      }

      /// <summary>
      /// Moves the selected data rows that are not yet in the given group into that group with a
      /// MoveRows reorder; a selected group row cancels the command.
      /// </summary>
      internal void AddSelectedSignalsToGroup(int groupHandle)
      {
         List<GroupingPresenter> selectedSignals = new List<GroupingPresenter>();
         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            int rowHandle = this.mGridView.GetRowHandle(i);

            if (this.mGridView.IsRowSelected(rowHandle))
            {
               if (this.mPresenterHost.IsGroupRow(rowHandle))
               {
                  return;
               }

               // Rows whose parent equals the given handle are left out of the move.
               if (groupHandle != this.mGridView.GetParentRowHandle(i))
               {
                  GroupingPresenter currentPresenter = this.mPresenterHost.GetPresenter(i);
                  selectedSignals.Add(currentPresenter);
               }
            }
         }

         // The target is the header handle the host returns for groupHandle - 1; ReorderSignals
         // treats a group row target as the insertion point after that group's last row.
         this.DropTargetRowHandle = this.mPresenterHost.GetGroupHeaderHandleOfGroup(groupHandle - 1);
         this.ReorderSignals(selectedSignals, ActionType.MoveRows);
      }

      /// <summary>
      /// The signals are detached and placed after the group's last row. The group header of the
      /// row that follows becomes the drop target, or the end of the list if no row follows.
      /// </summary>
      internal void DoRemoveSelectedSignalsFromGroup(ref List<GroupingPresenter> selectedSignals, int rowHandle)
      {
         // The drop target defaults to the end of the list and becomes the group header of the row
         // after the group when such a row exists.
         int lastRowHandle = this.mPresenterHost.GetLastRowHandleInTheGroup(rowHandle);
         this.DropTargetRowHandle = this.mPresenterHost.PresenterCount;
         if (lastRowHandle + 1 < this.mPresenterHost.PresenterCount)
         {
            this.DropTargetRowHandle = this.mPresenterHost.GetGroupHeaderHandleOfGroup(lastRowHandle + 1);
         }

         // The axis is set to the single axis here because the MoveGroups pass below keeps each
         // row's existing axis.
         for (int i = 0; i < selectedSignals.Count; ++i)
         {
            selectedSignals[i].AxisGroup = this.mAxisList[0];
            selectedSignals[i].RaiseMovedToSingleAxis();
         }

         this.ReorderSignals(selectedSignals, ActionType.MoveGroups);
      }

      /// <summary>
      /// Turns the row under the pointer into the row handle above which the insertion marker goes,
      /// using Direction to decide whether the drop lands before or after the hovered row.
      /// </summary>
      internal int FindDropTargetRowHandle(int targetRowHandle)
      {
         int dropRowHandle = targetRowHandle;

         // An X-signal row is redirected exactly as in FindDropTargetGroupHandle: to row 1, or to
         // group handle -2 when the first two presenters are in different axes of a grouped grid.
         if (this.mPresenterHost.IsXSignalRow(targetRowHandle))
         {
            GroupingPresenter firstPresenter = this.mPresenterHost.GetPresenter(0);
            GroupingPresenter secondPresenter = this.mPresenterHost.GetPresenter(1);

            if (this.mGridView.GroupCount > 0 && firstPresenter != null && secondPresenter != null)
            {
               if (firstPresenter.AxisGroup == secondPresenter.AxisGroup)
               {
                  targetRowHandle = 1;
               }
               else
               {
                  targetRowHandle = -2;
               }
            }
            else
            {
               targetRowHandle = 1;
            }
         }

         // Over a group row, dragging down targets the group's first data row and dragging up
         // targets the group header.
         if (this.mPresenterHost.IsGroupRow(targetRowHandle))
         {
            if (this.Direction == Direction.Down)
            {
               dropRowHandle = this.mPresenterHost.GetFirstRowHandleInTheGroup(targetRowHandle);
            }
            else
            {
               dropRowHandle = this.mPresenterHost.GetGroupHeaderHandleOfGroup(targetRowHandle);
            }
         }
         else if (this.Direction == Direction.Down)
         {
            // Dragging down over a data row targets the next row; when that row starts another
            // group, the target becomes that group's header so the marker sits above the header.
            if (targetRowHandle < this.mPresenterHost.PresenterCount - 1)
            {
               int nextHandle = this.mPresenterHost.GetNextSymbolRow(targetRowHandle);
               if (this.mGridView.GetParentRowHandle(targetRowHandle) == this.mGridView.GetParentRowHandle(nextHandle))
               {
                  dropRowHandle = nextHandle;
               }
               else
               {
                  dropRowHandle = this.mGridView.GetParentRowHandle(nextHandle);
               }
            }
            else
            {
               // The last row dragged downward targets the position after the end of the grid.
               dropRowHandle = this.FindDropTargetEndGrid();
            }
         }
         else
         {
            // Dragging up targets the hovered row itself, so the drop lands before it.
            dropRowHandle = targetRowHandle;
         }

         return dropRowHandle;
      }

      /// <summary>
      /// Returns the handle that means the end of the grid: in a grouped grid one less than the
      /// last row's parent group handle, otherwise PresenterCount.
      /// </summary>
      internal int FindDropTargetEndGrid()
      {
         int dropRowHandle;
         if (this.mGridView.GroupCount > 0)
         {
            // This value is below the last row's parent handle, which Paint treats as a drop below
            // the last row.
            dropRowHandle = this.mGridView.GetParentRowHandle(this.mPresenterHost.PresenterCount - 1) - 1;
         }
         else
         {
            dropRowHandle = this.mPresenterHost.PresenterCount;
         }

         return dropRowHandle;
      }

      /// <summary>
      /// Gives the drop target when the pointer is over the grid header: 0 for an empty list, the
      /// first group row -1 or row 0 when the first row is not an X-signal row, otherwise the same
      /// redirection as FindDropTargetRowHandle.
      /// </summary>
      internal int FindDropTargetRowHandleOverGridHeader()
      {
         if (this.mPresenterHost.PresenterCount == 0)
         {
            return 0;
         }

         // Only an X-signal first row needs redirecting, since no row may be placed in front of
         // it.
         if (!this.mPresenterHost.IsXSignalRow(0))
         {
            if (this.mGridView.GroupCount > 0)
            {
               return -1;
            }
            else
            {
               return 0;
            }
         }

         // Row 0 is an X-signal row here, so the redirection in FindDropTargetRowHandle picks the
         // position after it.
         return this.FindDropTargetRowHandle(0);
      }

      /// <summary>
      /// Updates the drop target, Direction and allowed flags on each drag-over event; Paint draws
      /// from this state and InternalDragDrop uses it.
      /// </summary>
      internal void InternalDragOver(object sender, DragEventArgs e)
      {
         GridControl gridControl = sender as GridControl;
         GridView gridView = (GridView)gridControl.MainView;
         if (gridView == null)
         {
            return;
         }

         // Scrolls before any early exit, so the grid scrolls near its edges even while the drop
         // is refused.
         this.mAutoScrollhelper.ScrollIfNeeded();
         this.DropBelowAllRows = false;

         // InternalDragAllowed is refreshed on each selection change by SelectionChanged.
         if (!this.InternalDragAllowed)
         {
            e.Effect = DragDropEffects.None;
            this.InternalDropAllowed = false;
            return;
         }

         GridHitInfo hitInfo = this.mGridView.CalcHitInfo(this.mGridView.GridControl.PointToClient(new Point(e.X, e.Y)));
         // Drags started by MouseMove carry the press hit info; data without it leaves the
         // previous target and effect unchanged.
         GridHitInfo sourceHitInfoRow = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;

         if (sourceHitInfoRow == null)
         {
            return;
         }

         // Over the empty area below the rows the drop is always allowed, either as a new group
         // below all rows or at the end of the grid.
         if (hitInfo.HitTest == GridHitTest.EmptyRow)
         {
            bool isGroupRow = this.mPresenterHost.IsGroupRow(sourceHitInfoRow.RowHandle);

            // Whether the source is a group row is passed as the group-move flag, so dragging a
            // group never offers a new group below all rows.
            this.DropBelowAllRows = this.CalculateDropBelowAllRows(gridControl, new Point(e.X, e.Y), isGroupRow);

            // DataRowCount as target sends ReorderSignals into its branch for targets past the
            // last row, where DropBelowAllRows opens the new group.
            this.DropTargetRowHandle = this.DropBelowAllRows ? gridView.DataRowCount : this.FindDropTargetEndGrid();
            this.InternalDropAllowed = true;
            e.Effect = DragDropEffects.Move;
            return;
         }

         if (e.Data.GetDataPresent(typeof(GridHitInfo)))
         {
            // Both hit points are in grid client coordinates, so comparing their Y values gives
            // the drag direction.
            Point sourcePoint = sourceHitInfoRow.HitPoint;
            if (sourcePoint.Y >= hitInfo.HitPoint.Y)
            {
               this.Direction = Direction.Up;
            }
            else
            {
               this.Direction = Direction.Down;
            }

            // The row target is computed first; group drags then snap it to group boundaries.
            this.DropTargetRowHandle = this.FindDropTargetRowHandle(hitInfo.RowHandle);

            if (hitInfo.InRow && hitInfo.RowHandle != GridControl.InvalidRowHandle)
            {
               // Only drop to a group row, if we drag a group (not single signal)
               if (this.mPresenterHost.IsGroupRow(sourceHitInfoRow.RowHandle) || this.mGroupsAndAllChildrenSelected)
               {
                  // Whole groups may only be dropped at group boundaries, so the row target is
                  // snapped.
                  this.DropTargetRowHandle = this.FindDropTargetGroupHandle(sourceHitInfoRow.RowHandle, this.DropTargetRowHandle);
               }

               this.InternalDropAllowed = true;
               e.Effect = DragDropEffects.Move;
               return;
            }
            else
            {
               // Off any row, the drop is refused and Paint draws nothing.
               this.InternalDropAllowed = false;
               e.Effect = DragDropEffects.None;
            }
         }
      }

      /// <summary>
      /// Returns the selected presenters in list order. With skipGroup false, any selected group
      /// row makes the result null; with skipGroup true, negative group handles are skipped and
      /// other rows are added.
      /// </summary>
      internal List<GroupingPresenter> GetSelectedSignalsWithoutGroup(bool skipGroup = false)
      {
         List<GroupingPresenter> allPresenters = new List<GroupingPresenter>();

         for (int i = 0; i < this.mPresenterHost.PresenterCount; ++i)
         {
            int selectedRowHandle = this.mGridView.GetRowHandle(i);

            if (this.mGridView.IsRowSelected(selectedRowHandle))
            {
               // Group row handles are negative, so this test on a data row handle depends on how
               // the host classifies rows.
               if (this.mPresenterHost.IsGroupRow(selectedRowHandle))
               {
                  if (!skipGroup)
                  {
                     return null;
                  }
                  else
                  {
                     // skipGroup is always true here, so only the handle's sign decides whether
                     // the row is skipped.
                     if (skipGroup && selectedRowHandle < 0)
                     {
                        continue;
                     }
                  }
               }

               allPresenters.Add(this.mPresenterHost.GetPresenter(i));
            }
         }

         return allPresenters;
      }

      /// <summary>
      /// True when the screen point is in the grid's empty-row area and either no rows exist or the
      /// point lies more than a quarter row height below the last row's bottom. Example: bottom
      /// 200, height 20, so y must exceed 205.
      /// </summary>
      private bool IsEmptySpace(GridControl grid, Point p)
      {
         Point pt = grid.PointToClient(p);
         GridView view = (GridView)grid.MainView;
         GridHitInfo info = view.CalcHitInfo(pt);
         if (info.HitTest == GridHitTest.EmptyRow)
         {
            // Check, if we are near the end of grid
            if (this.mPresenterHost.PresenterCount == 0)
            {
               return true;
            }

            GridViewInfo gridInfo = (GridViewInfo)this.mGridView.GetViewInfo();
            GridRowInfo lastRow = gridInfo.GetGridRowInfo(this.mPresenterHost.PresenterCount - 1);
            Rectangle rowBounds = lastRow.Bounds;

            // The quarter-row margin keeps points just under the last row counting as a drop at
            // that row rather than as empty space.
            if (pt.Y > (rowBounds.Bottom + rowBounds.Height / 4))
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// A new group below all rows is offered only for loose rows dropped in empty space when the
      /// last row belongs to a common axis; when it is single-axis, a drop at the end already lands
      /// in the single axis.
      /// </summary>
      internal bool CalculateDropBelowAllRows(GridControl grid, Point p, bool moveGroups)
      {
         return this.IsEmptySpace(grid, p) && !moveGroups && this.mPresenterHost.PresenterCount != 0 && !this.mPresenterHost.GetPresenter(this.mPresenterHost.PresenterCount - 1).AxisGroup.IsSingleAxis;
      }

      /// <summary>
      /// Draws the drop marker from the current drag state: nothing without a target or without an
      /// allowed drop, a tinted empty area for a drop below all rows, otherwise a 2-pixel
      /// horizontal line with a filled triangle at each end.
      /// </summary>
      internal void Paint(object sender, PaintEventArgs e)
      {
         if (this.DropTargetRowHandle == int.MinValue)
         {
            return;
         }

         if (!this.InternalDropAllowed && !this.ExternalDropAllowed)
         {
            return;
         }

         // The tint stands for a new group below all rows; the line is not drawn in this case.
         if (this.DropBelowAllRows)
         {
            this.mGridView.Appearance.Empty.BackColor = System.Drawing.Color.AliceBlue;
            return;
         }

         // Restores the color on every other paint, so the tint disappears as soon as the target
         // leaves the empty area.
         this.mGridView.Appearance.Empty.BackColor = this.mEmptySpaceDefaultColor;

         Pen pen = new Pen(System.Drawing.SystemColors.WindowText, 2f);
         Brush brush = new SolidBrush(System.Drawing.SystemColors.WindowText);

         GridViewInfo gridInfo = this.mGridView.GetViewInfo() as GridViewInfo;

         Rectangle bounds;
         int y;
         int firstGroupedRow = 0;
         // In a grouped grid this holds the parent group handle of the last row; smaller handles
         // lie past the last group.
         if (this.mGridView.GroupCount > 0)
         {
            firstGroupedRow = this.mGridView.GetParentRowHandle(this.mPresenterHost.PresenterCount - 1);
         }

         // With no rows, the marker goes at the top of the empty-rows rectangle.
         if (this.mPresenterHost.PresenterCount == 0)
         {
            bounds = gridInfo.ViewRects.EmptyRows;
            y = bounds.Top;
         }
         else if ((this.DropTargetRowHandle >= this.mPresenterHost.PresenterCount) || (this.DropTargetRowHandle < firstGroupedRow))
         {
            // Targets past the last row or past the last group are drawn at the bottom edge of the
            // last row; a row without view info, such as one scrolled out of view, draws nothing.
            GridRowInfo lastInfo = gridInfo.GetGridRowInfo(this.mPresenterHost.PresenterCount - 1);
            if (lastInfo == null)
            {
               return;
            }

            bounds = lastInfo.Bounds;
            y = bounds.Bottom;
         }
         else
         {
            GridRowInfo dropInfo = gridInfo.GetGridRowInfo(this.DropTargetRowHandle);
            if (dropInfo == null)
            {
               return;
            }

            bounds = dropInfo.Bounds;
            y = bounds.Top;
         }

         // Each triangle is 9 pixels high and 4 deep, pointing inward from the row's left and
         // right edges.
         Point[] arrow1 =
                      {
                        new Point(bounds.X, y - 5),
                        new Point(bounds.X + 4, y),
                        new Point(bounds.X, y + 4),
                      };

         Point[] line =
                        {
                          new Point(bounds.X + 4, y),
                          new Point(bounds.X + bounds.Width - 3, y)
                        };

         Point[] arrow2 =
                       {
                         new Point(bounds.X + bounds.Width, y - 5),
                         new Point(bounds.X + bounds.Width - 4, y),
                         new Point(bounds.X + bounds.Width, y + 4),
                       };

         e.Graphics.DrawLine(pen, line[0], line[1]);
         e.Graphics.FillPolygon(brush, arrow1);
         e.Graphics.FillPolygon(brush, arrow2);
      }

      /// <summary>
      /// Sets each group row's caption and colors from the axis group of its first data row:
      /// single-axis groups get an empty caption, common axes show their name and, when not
      /// selected, their back and text colors.
      /// </summary>
      internal void CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
      {
         GridGroupRowInfo info = e.Info as GridGroupRowInfo;
         bool isSelected = this.mGridView.IsRowSelected(e.RowHandle);

         // The group row is resolved to a data row and then to its list index; int.MinValue or an
         // index the host rejects leaves the row drawn as it is.
         int dataSourceRow = this.mGridView.GetDataRowHandleByGroupRowHandle(e.RowHandle);
         if (dataSourceRow == int.MinValue)
         {
            return;
         }
         int listPosition = this.mGridView.GetDataSourceRowIndex(dataSourceRow);

         if (!this.mPresenterHost.IsValidDataIndex(listPosition))
         {
            return;
         }

         string groupName = string.Empty;
         AxisGroup currentAxisGroup = this.mPresenterHost.GetAxisGroup(listPosition);
         if (!currentAxisGroup.IsSingleAxis)
         {
            groupName = currentAxisGroup.Name;
         }

         if (info.IsGroupRow)
         {
            if (currentAxisGroup.IsSingleAxis)
            {
               info.GroupText = string.Empty;
               return;
            }

            info.GroupText = groupName;

            // Selected group rows keep the grid's selection colors.
            if (!isSelected)
            {
               e.Appearance.BackColor = currentAxisGroup.Color;
               e.Appearance.ForeColor = currentAxisGroup.TextColor;
            }
         }
      }

      /// <summary>
      /// DragAllowedForSelection also resets mGroupsAndAllChildrenSelected, so every selection
      /// change updates how MoveGroups and the drag handlers treat the selection.
      /// </summary>
      internal void SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         this.InternalDragAllowed = this.DragAllowedForSelection();
      }

      /// <summary>
      /// A left press outside any row clears mDownHitInfo, so MouseMove cannot start a drag from an
      /// earlier press.
      /// </summary>
      internal void MouseDown(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left)
         {
            this.mDownHitInfo = null;
            GridHitInfo hitInfo = this.mGridView.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.InRow && hitInfo.RowHandle != GridControl.InvalidRowHandle)
            {
               this.mDownHitInfo = hitInfo;
               this.DraggingFromGrid = true;
            }
         }
      }

      /// <summary>
      /// Starts the drag only after the pointer leaves a SystemInformation.DragSize rectangle
      /// centred on the press point. Example: a 4 by 4 size and a press at (100, 50) gives x 98 to
      /// 101; moving to (103, 50) starts the drag.
      /// </summary>
      internal void MouseMove(object sender, MouseEventArgs e)
      {
         if (this.DraggingFromGrid && e.Button == MouseButtons.Left && this.mDownHitInfo != null)
         {
            Size dragSize = SystemInformation.DragSize;
            Rectangle dragRect;
            dragRect = new Rectangle(new Point(this.mDownHitInfo.HitPoint.X - (dragSize.Width / 2), this.mDownHitInfo.HitPoint.Y - (dragSize.Height / 2)), dragSize);
            if (!dragRect.Contains(new Point(e.X, e.Y)))
            {
               // DoDragDrop runs the drag loop until the drop ends, with the press hit info as the
               // data that InternalDragOver and InternalDragDrop read.
               this.mGridView.GridControl.DoDragDrop(this.mDownHitInfo, DragDropEffects.All);
            }
         }
      }

      /// <summary>
      /// Clears every drag flag and the target and restores the empty-space color, so no marker or
      /// tint remains after the button is released.
      /// </summary>
      internal void MouseUp(object sender, MouseEventArgs e)
      {
         this.DropTargetRowHandle = int.MinValue;
         this.DropBelowAllRows = false;
         this.InternalDropAllowed = false;
         this.ExternalDragAllowed = false;
         this.ExternalDropAllowed = false;
         this.DraggingFromGrid = false;
         this.mGridView.Appearance.Empty.BackColor = this.mEmptySpaceDefaultColor;
         this.mGridView.Invalidate();
      }

      /// <summary>
      /// Leaving the grid clears the same state as MouseUp, so the marker disappears while the
      /// pointer is outside.
      /// </summary>
      internal void DragLeave(object sender, EventArgs e)
      {
         this.DropTargetRowHandle = int.MinValue;
         this.DropBelowAllRows = false;
         this.InternalDropAllowed = false;
         this.ExternalDragAllowed = false;
         this.ExternalDropAllowed = false;
         this.DraggingFromGrid = false;
         this.mGridView.Appearance.Empty.BackColor = this.mEmptySpaceDefaultColor;
         this.mGridView.Invalidate();
      }

      /// <summary>
      /// Finishes an internal drop: with useRowHandle the caller supplies the source row, otherwise
      /// it comes from the drag data. Group drags go to MoveGroups and row drags to MoveRows, both
      /// using the DropTargetRowHandle set during drag-over, which is cleared only afterwards.
      /// </summary>
      internal void InternalDragDrop(object sender, DragEventArgs e, bool useRowHandle, int rowHandle)
      {
         GridHitInfo sourceHitInfoRow = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
         GridHitInfo hitInfo = this.mGridView.CalcHitInfo(this.mGridView.GridControl.PointToClient(new Point(e.X, e.Y)));

         if (sourceHitInfoRow != null || useRowHandle)
         {
            if (hitInfo != null)
            {
               // rowHandle is used only when useRowHandle is true; otherwise the row comes from
               // the drag data.
               int sourceRow = rowHandle;
               if (!useRowHandle)
               {
                  sourceRow = sourceHitInfoRow.RowHandle;
               }

               if (!useRowHandle)
               {
                  int dropRow = hitInfo.RowHandle;
                  // A drop off any row and outside the empty area is refused and the drag state
                  // reset.
                  if (dropRow == int.MinValue && hitInfo.HitTest != GridHitTest.EmptyRow)
                  {
                     e.Effect = DragDropEffects.None;
                     this.InternalDropAllowed = false;
                     this.ExternalDropAllowed = false;
                     this.DraggingFromGrid = false;
                     this.mGridView.RefreshData();
                     return;
                  }
               }

               // A dragged group row, or a selection of fully selected groups, moves as whole
               // groups.
               bool isGroupRow = this.mPresenterHost.IsGroupRow(sourceRow) || this.mGroupsAndAllChildrenSelected;

               if (!isGroupRow)
               {
                  // Dropping a row onto its own target position, or with nothing selected, ends
                  // the drag without a move.
                  if (sourceRow == this.DropTargetRowHandle || this.mGridView.SelectedRowsCount == 0)
                  {
                     this.InternalDropAllowed = false;
                     this.ExternalDropAllowed = false;
                     this.DraggingFromGrid = false;
                     this.mGridView.RefreshData();
                     return;
                  }

                  this.MoveRows(sourceRow);
               }
               else
               {
                  // Without a selection MoveGroups would have nothing to move, so the drag ends
                  // here.
                  int selectedCount = this.mGridView.SelectedRowsCount;
                  if (selectedCount == 0)
                  {
                     this.InternalDropAllowed = false;
                     this.ExternalDropAllowed = false;
                     this.DraggingFromGrid = false;
                     this.mGridView.RefreshData();
                     return;
                  }

                  this.MoveGroups();
               }

               // Cleared after the move because MoveRows and MoveGroups read the target through
               // ReorderSignals.
               this.DropTargetRowHandle = int.MinValue;
               this.DraggingFromGrid = false;
               this.InternalDropAllowed = false;
            }
         }

         // Restores the color on every path that reaches the end, including drops without usable
         // data.
         this.mGridView.Appearance.Empty.BackColor = this.mEmptySpaceDefaultColor;
      }

      /// <summary>
      /// Expands every group after grouping ends, so all data rows stay visible as rows.
      /// </summary>
      internal void EndGrouping(object sender, EventArgs e)
      {
         (sender as GridView).ExpandAllGroups();
      }

      /// <summary>
      /// Refusing every collapse keeps all groups expanded.
      /// </summary>
      internal void GroupRowCollapsing(object sender, RowAllowEventArgs e)
      {
         e.Allow = false;
      }

      /// <summary>
      /// Compares the object with the entry at index 0 rather than reading its IsSingleAxis flag.
      /// </summary>
      internal bool IsSingleAxisGroup(AxisGroup axisGroup)
      {
         return axisGroup == this.mAxisList[0];
      }

      /// <summary>
      /// Returns "Axis n" for the smallest n, counting from 1, that no common axis name starts
      /// with. Example: with "Axis 1" and "Axis 2" it gives "Axis 3"; with only "Axis 10", the
      /// prefix "Axis 1" matches, so it gives "Axis 2".
      /// </summary>
      private string GetNewGroupName()
      {
         int nextId = 1;
         bool newNameFound = true;
         string groupName = "Axis " + nextId.ToString();

         while (newNameFound)
         {
            newNameFound = false;
            foreach (var axis in this.mAxisList)
            {
               if (!axis.IsSingleAxis)
               {
                  groupName = "Axis " + nextId.ToString();
                  // StartsWith is a prefix test, so a name that only begins with the candidate
                  // still blocks that number; each match raises the number and restarts the scan
                  // over the whole list.
                  if (axis.Name.StartsWith(groupName))
                  {
                     nextId++;
                     newNameFound = true;
                     break;
                  }
               }
            }
         }

         return groupName;
      }
   }
}
