/*
 * Builds the right-click menu for the step grid and routes each choice to MainControl. The
 * constructor takes a snapshot of the selected row indices and of every step index, and records
 * whether any deactivatable step among them is active or inactive. CreateItems fills the menu,
 * enabling each item from those flags, the sequence run state, the component's edit permission and
 * the step under the clicked row. The click handlers then pass the same snapshot rows, or the
 * clicked row handle, to MainControl, so they act on the rows as they were when the menu was
 * built.
 */
using System;
using System.Linq;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.VisualSequencerServices;
using JaldaNex.VisualSequencer.Properties;
using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.VisualSequencer.Model;
using DevExpress.Utils.Menu;

namespace JaldaNex.VisualSequencer.GUI
{
  class GridContextMenu : GridViewMenu
  {
    private readonly MainControl mMainControl;
    private readonly Syntax.Syntax mSyntax;
    private readonly VisualSequencerComponent mComponent;
    private readonly Model.VisualSequencerModel mModel;
    private readonly GridHitInfo mGridHitInfo;
    private readonly int[] mSelectedRows;
    /// <summary>
    /// True when at least one selected row is an in-range step that can be deactivated and is
    /// currently active; steps that cannot be deactivated never count.
    /// </summary>
    private readonly bool mHasActiveSelectedRows;
    private readonly bool mHasInactiveSelectedRows;
    /// <summary>
    /// Every step index, built once at construction and used by the Activate All and Deactivate All
    /// items.
    /// </summary>
    private readonly int[] mAllRows;
    private readonly bool mHasActiveRows;
    private readonly bool mHasInactiveRows;

    public GridContextMenu(MainControl mainControl, GridView view, VisualSequencerComponent component, GridHitInfo gridHitInfo)
      : base(view)
    {
      mMainControl = mainControl;

      mComponent = component;
      mModel = mComponent.Model;
      mSyntax = mComponent.Syntax;

      mGridHitInfo = gridHitInfo;

      mSelectedRows = mMainControl.GetSelectedRows();

      mHasActiveSelectedRows = HasRows(mSelectedRows, true);
      mHasInactiveSelectedRows = HasRows(mSelectedRows, false);

      mAllRows = GetAllRows();

      mHasActiveRows = HasRows(mAllRows, true);
      mHasInactiveRows = HasRows(mAllRows, false);

    }

    /// <summary>
    /// Returns indices 0 through Steps.Count - 1; three steps give {0, 1, 2}, and an empty sequence
    /// gives an empty array.
    /// </summary>
    private int[] GetAllRows()
    {
      int[] cRows = new int[mModel.Sequence.Steps.Count];
      for (int i = 0; i < cRows.Length; i++)
      {
        cRows[i] = i;
      }

      return cRows;
    }


    /// <summary>
    /// Returns true at the first row that is in range, can be deactivated and has Active equal to
    /// bActive; out-of-range indices are skipped, so with three steps the rows {0, 5} check only
    /// row 0, and an empty array gives false.
    /// </summary>
    private bool HasRows(int[] rows, bool bActive)
    {
      foreach (int row in rows)
      {
        if (row >= 0 && row < mModel.Sequence.Steps.Count)
        {
          if (mModel.Sequence.Steps[row].CanDeactivate && (mModel.Sequence.Steps[row].Active == bActive))
          {
            return true;
          }

        }
      }

      return false;
    }

    protected override void CreateItems()
    {
      Items.Clear();

      // Step under the clicked row, or null when the hit is not on a step, which disables
      // Activate, Deactivate and setting a breakpoint.
      Model.Step step = (View.GetRow(mGridHitInfo.RowHandle) as Step);

      // Insert
      DXMenuItem itemNewRow = new DXMenuItem(TextResources.CtxMnu_Insert, Insert_Click);
      // Insert is the only editing item that needs no selection, just a run state at or below
      // Stopped and edit permission.
      itemNewRow.Enabled = mModel.Sequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed;
      Items.Add(itemNewRow);

      // Delete
      DXMenuItem itemDelete = new DXMenuItem(TextResources.CtxMnu_Delete, Delete_Click);
      itemDelete.Enabled = ( mSelectedRows.Length > 0 ) && mModel.Sequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed;
      Items.Add(itemDelete);

      // Cut
      DXMenuItem itemCut = new DXMenuItem(TextResources.CtxMnu_Cut, Cut_Click);
      itemCut.BeginGroup = true;
      itemCut.Enabled = ( mSelectedRows.Length > 0 ) && mModel.Sequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed;
      Items.Add(itemCut);

      // Copy
      DXMenuItem itemCopy = new DXMenuItem(TextResources.CtxMnu_Copy, Copy_Click);
      itemCopy.Enabled = (mSelectedRows.Length > 0) && mModel.Sequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed;
      Items.Add(itemCopy);

      // Paste
      string[] cClipboard = mMainControl.GetStepsFromClipboard();
      DXMenuItem itemPaste = new DXMenuItem(TextResources.CtxMnu_Paste, Paste_Click);
      itemPaste.Tag = cClipboard;
      itemPaste.Enabled = (cClipboard.Length > 0) && mModel.Sequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed;
      Items.Add(itemPaste);

      // Activate
      DXMenuItem itemActivate = new DXMenuItem(TextResources.CtxMnu_Activate, Activate_Click);
      // The selection as a whole is checked for inactive rows, but the command check uses only the
      // clicked step's command.
      itemActivate.Enabled = ( mSelectedRows.Length > 0 ) && mHasInactiveSelectedRows && mModel.Sequence.RunState <= RunState.Stopped && step != null && mSyntax.CanDeactivate(step.Command) && mComponent.IsEditAllowed;
      itemActivate.BeginGroup = true;
      Items.Add(itemActivate);

      // Deactivate
      DXMenuItem itemDeactivate = new DXMenuItem(TextResources.CtxMnu_Deactivate, Deactivate_Click);
      itemDeactivate.Enabled = ( mSelectedRows.Length > 0 ) && mHasActiveSelectedRows && mModel.Sequence.RunState <= RunState.Stopped && step != null && mSyntax.CanDeactivate(step.Command) && mComponent.IsEditAllowed;
      Items.Add(itemDeactivate);

      // ActivateAll
      DXMenuItem itemActivateAll = new DXMenuItem(TextResources.CtxMnu_ActivateAll, ActivateAll_Click);
      // Enabled only when some deactivatable step anywhere in the sequence is inactive, regardless
      // of the selection.
      itemActivateAll.Enabled = (mAllRows.Length > 0) && mHasInactiveRows && mModel.Sequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed;
      Items.Add(itemActivateAll);

      // DeactivateAll
      DXMenuItem itemDeactivateAll = new DXMenuItem(TextResources.CtxMnu_DeactivateAll, DeactivateAll_Click);
      itemDeactivateAll.Enabled = (mAllRows.Length > 0) && mHasActiveRows && mModel.Sequence.RunState <= RunState.Stopped && mComponent.IsEditAllowed;
      Items.Add(itemDeactivateAll);

      // Breakpoint
      if (null != step && step.Breakpoint)
      {
        DXMenuItem itemClearBreakpoint = new DXMenuItem(TextResources.CtxMnu_ClearBreakpoint, ToggleBreakpoint_Click);
        itemClearBreakpoint.Enabled = (null != step);
        itemClearBreakpoint.BeginGroup = true;
        Items.Add(itemClearBreakpoint);
      }
      else
      {
        DXMenuItem itemSetBreakpoint = new DXMenuItem(TextResources.CtxMnu_SetBreakpoint, ToggleBreakpoint_Click);
        // Setting is allowed only on a step that reports CanBreak.
        itemSetBreakpoint.Enabled = (null != step && step.CanBreak);
        itemSetBreakpoint.BeginGroup = true;
        Items.Add(itemSetBreakpoint);
      }
    }

    #region Event Handlers

    /// <summary>
    /// These handlers pass the row snapshot taken at construction, not the grid's selection at
    /// click time.
    /// </summary>
    private void Activate_Click(object sender, System.EventArgs e)
    {
      mMainControl.ActivateRows(true, mSelectedRows);
    }

    private void Deactivate_Click(object sender, System.EventArgs e)
    {
      mMainControl.ActivateRows(false, mSelectedRows);
    }

    private void ActivateAll_Click(object sender, System.EventArgs e)
    {
      mMainControl.ActivateRows(true, mAllRows);
    }

    private void DeactivateAll_Click(object sender, System.EventArgs e)
    {
      mMainControl.ActivateRows(false, mAllRows);
    }

    private void Insert_Click(object sender, System.EventArgs e)
    {
      mMainControl.InsertNewRow();
    }

    private void Delete_Click(object sender, System.EventArgs e)
    {
      mMainControl.DeleteRows(mSelectedRows);
    }

    private void Cut_Click(object sender, System.EventArgs e)
    {
      mMainControl.CutRows(mSelectedRows);
    }

    private void Copy_Click(object sender, System.EventArgs e)
    {
      mMainControl.CopyStepsToClipboard(mSelectedRows);
    }

    private void Paste_Click(object sender, System.EventArgs e)
    {
      // Takes the clipboard lines from the Tag set in CreateItems; a sender that is not a
      // DXMenuItem does nothing.
      DXMenuItem item = sender as DXMenuItem;
      if (null != item)
      {
        string[] strClipBoard = item.Tag as string[];
        mMainControl.PasteSteps(strClipBoard);
      }
    }

    private void ToggleBreakpoint_Click(object sender, System.EventArgs e)
    {
      // Uses the row handle hit when the menu opened, so the toggle applies to that row even if
      // the focus has since moved.
      mMainControl.ToggleBreakpoint(mGridHitInfo.RowHandle);
    }

    #endregion

  }
}
