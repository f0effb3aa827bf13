using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.StartValues.Helpers;
using JaldaNex.StartValues.Model;
using JaldaNex.StartValues.Presenter;
using JaldaNex.DataExchange;
using JaldaNex.StartValues.Helpers.DataExchange;
using JaldaNex.StartValues.Helpers.Commands;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using Vector.PopupList.Editors;

namespace JaldaNex.StartValues.GUI
{
  public partial class MainStartValuesControl : UserControl, IStartValueObserver, ITreeListCommandHandler
  {
    #region Event implementation

    #region Initialzing for the treelist
    /// <summary>
    /// Choose the editor for the selected cell
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
    {
      StartValuePresenter presenter = GetStartValueFromNode(e.Node);
      if(presenter != null && !presenter.IsGroup && (e.Column == mColName) && (e.Node.ParentNode != null))
      {
        e.RepositoryItem = repositoryItemPopupListEdit;
      }
      else if(presenter != null && presenter.IsGroup && (e.Column == mColName) && (e.Node.ParentNode == null))  // Special for StartValueGroup
      {
        e.RepositoryItem = repositoryItemPopupListGroup;
      }
      else if((e.Column == mColPhysValue) || (e.Column == mColRawValue))
      {
        bool isSystemVariableArray = false;
        bool isSystemVariableFloatArray = false;
        if(presenter != null && presenter.StartValue.ConfiguredValueObject != null)
        {
          ValueHelpers.IsSystemVariableArray(presenter.StartValue.ConfiguredValueObject, ref isSystemVariableArray, ref isSystemVariableFloatArray );
        }


        if (e.Column == mColPhysValue)
        {
          if (isSystemVariableArray)
            e.RepositoryItem = repositoryItemIntegerArrayEdit;
          else if (isSystemVariableFloatArray)
            e.RepositoryItem = repositoryItemDoubleArrayEdit;
          else
            e.RepositoryItem = repositoryItemTextEdit;
        }
        if (e.Column == mColRawValue)
        {
          if (isSystemVariableArray)
            e.RepositoryItem = repositoryItemIntegerArrayEdit;
          else if (isSystemVariableFloatArray)
            e.RepositoryItem = repositoryItemDoubleArrayEdit;
          else
            e.RepositoryItem = repositoryItemTextEdit;
        }
      }
      else if(e.Column == mColActive)
      {
        e.RepositoryItem = (mActivateStartValueListChecked == true)
          ? repositoryItemCheckEditEnabled
          : repositoryItemCheckEditDisabled;
      }
      else if((e.Column == mColSymbol) && (presenter != null))
      {
        if(presenter.GetValueSymbols().Length > 1)
          e.RepositoryItem = repositoryItemComboBox;
        else
          e.RepositoryItem = repositoryItemTextEditReadOnly;
      }
    }
    #endregion // Initialzing for the treelist

    #region Event DragDrop
    /// <summary>
    /// This event is fired when the user dropped the data, 
    /// insert the symbol on required positoin after user's manipulations
    /// for the exchange data in the treelist
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_DragDrop(object sender, DragEventArgs e)
    {
      // Focus needed to enable passive mouse wheel scrolling
      this.Focus();
      mTreeList.Focus();

      // A file drop is not imported straight away; the same data object is stored on both menu
      // items, and the user picks import or append from a context menu.
      if(mFileDrag == true)
      {
        // do not directly execute the import here, show context menu to decide concerning import behavior
        mToolStripMenuItemFileDropImport.Tag = e.Data;
        mToolStripMenuItemFileDropAppend.Tag = e.Data;
        Point newPoint = new Point(e.X, e.Y);
        // e.X and e.Y are screen coordinates, but the menu is shown relative to this control, so
        // they have to be converted first.
        newPoint = this.PointToClient(newPoint);
        mFileDropContextMenuStrip.Show(this, newPoint);
        mFileDropContextMenuStrip.BringToFront();
        this.Focus();
        // The flag is reset before returning, so the next drag starts out as a symbol drag unless
        // DragEnter sets it again.
        mFileDrag = false;
        return;
      }
      TreeListNode insertTargetNode = mTreeList.DragTargetNode;

      StartValuePresenter insertTargetPresenter = GetStartValueFromNode(insertTargetNode);
      // A drop below the last node gives no target presenter, and appending at the very end is not
      // supported, so nothing happens.
      if(insertTargetPresenter == null)
        return;	// copy/move to bottom not possible/supported

      Dictionary<int, StartValuePresenter> insertSVPresentersByIndex = new Dictionary<int, StartValuePresenter>();

      // Get the insert start-values	
      bool isMoveCmd = true;
      if(mMouseDownInTree == true)					// move
      {
        isMoveCmd = true;
        List<TreeListNode> selNodes = new List<TreeListNode>();
        GetSelectedNodesWithoutNewLines(mTreeList.Nodes, ref selNodes);
        foreach(TreeListNode node in selNodes)
        {
          StartValuePresenter draggedPresenter = GetStartValueFromNode(node);
          // Each dragged node is keyed by its current index in mModel.StartValues, so the move and
          // copy commands can tell where it came from; a node selected twice would throw here on
          // the duplicate key.
          insertSVPresentersByIndex.Add(mModel.StartValues.IndexOf(draggedPresenter), draggedPresenter);
        }
        mMouseDownInTree = false;
      }
      else if(mDataExchangeClient != null)			// insert with isMoveCmd == false
      {
        isMoveCmd = false;

        // ease the handling of ending the inline edit mode
        mTreeList.CloseEditor();
        // get all available symbol-informations out of the native data format
        List<StartValueBaseDataExchange> insertData = mDataExchangeClient.GetDropData();
        // go through the indexed data entry by entry 
        int count = -1;
        foreach(StartValueBaseDataExchange data in insertData)
        {
          // New symbols take the parent of the drop target, so they land in the same group as the
          // node they were dropped on.
          StartValuePresenter newPresenter = StartValuePresenter.CreateSymbolPresenterFromExchangeData(mController, insertTargetPresenter.Parent, data);
          // Dropped symbols have no model index yet, so they get negative keys counting down from
          // -1 (-1, -2, -3); these cannot collide with real indices, which are 0 or more.
          insertSVPresentersByIndex.Add(count--, newPresenter);    // -1, -2, -3
        }
        // add the dropped symbols to the MRU list
        foreach(StartValuePresenter svp in insertSVPresentersByIndex.Values)
        {
          var symInfo = svp.Name;
          if(symInfo != null && symInfo.Item != null)
          {
            AddToSymbolMRUList(symInfo);
          }
        }
        // The exchange client is cleared once its data has been read, so a later DragOver or
        // DragDrop does not treat stale data as a fresh external drop.
        mDataExchangeClient = null;
      }
      // Execute the command
      if(insertSVPresentersByIndex.Count > 0)
      {
        TreeListCommand cmd = null;
        if(isMoveCmd == true)
        {
          // Move or copy follows the effect that DragOver chose: Ctrl+Shift gives copy, anything
          // else gives move.
          if(e.Effect == DragDropEffects.Move)
            cmd = new MoveCmd(this, insertTargetPresenter, insertSVPresentersByIndex, mTreeList.DragAtEnd);
          else
            cmd = new CopyCmd(this, insertTargetPresenter, insertSVPresentersByIndex, mTreeList.DragAtEnd);
          // The effect is set to None after an in-tree move, so the drag source does not also
          // handle it as a move and remove the nodes a second time.
          e.Effect = DragDropEffects.None;
        }
        else
        {
          // Only the presenters go to InsertSymbolCmd; the negative placeholder keys are not used
          // for an insert.
          cmd = new InsertSymbolCmd(this, insertTargetPresenter, insertSVPresentersByIndex.Values.ToList());
        }

        mCommandManager.ExecuteCommand(cmd);

        // Both drag flags are cleared only once a command has run; a drop that produced nothing
        // leaves them as they were.
        mMouseDownInTree = false;
        mTreeList.DragTargetNode = null;
        if(!this.ContainsFocus)
        {
          this.Focus();
        }
      }
    }

    /// <summary>
    /// This event is fired when the drag leave from the selected nodes on the treelist,
    /// in this case, one exchange object will be created for the drag and drop action in the treelist.
    /// All the selected nodes will be processed and added in the exchange object.
    /// Number will be checked for the passive tree nodes,
    /// for the group nodes, passive nodes will be added directly
    /// If the drag effect is the move, after the drag and drop, extra handling should be done to remove
    /// the corresponding selected symbols.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_DragLeave(object sender, EventArgs e)
    {
      // Remove drag target highlight
      mTreeList.DragTargetNode = null;
      mDataExchangeClient = null;
      mFileDrag = false;
      // If the left button is no longer down, the drag was released or abandoned inside the tree,
      // so no outgoing drag is started.
      if(Control.MouseButtons != MouseButtons.Left)
      {
        mMouseDownInTree = false;
        return;
      }

      // mDragDropActionActive stops a new outgoing drag from starting again while DragDataList is
      // still running.
      if(mMouseDownInTree == true && mDragDropActionActive == false)
      {
        List<TreeListNode> selectedNodes = new List<TreeListNode>();
        GetSelectedNodesWithoutNewLines(mTreeList.Nodes, ref selectedNodes);

        if(selectedNodes.Count > 0)
        {
          IExchangeDataList dndData = DataExchangeFactory.CreateExchangeDataList();
          foreach(TreeListNode node in selectedNodes)
          {
            StartValuePresenter StartValueToRemove = GetStartValueFromNode(node);

            // StartValueToRemove is dereferenced without a null check, so every selected node is
            // expected to map to a presenter.
            if(StartValueToRemove.IsGroup == false)
            {
              if(StartValueToRemove.Parent != null)
              {
                TreeListNode parentNode = mTreeList.FindNodeByKeyID(StartValueToRemove.Parent.ID);
                // A child whose group is also selected is skipped, because the group branch below
                // already adds all of its members; otherwise the symbol would be exported twice.
                if(parentNode != null && selectedNodes.Contains(parentNode))
                {
                  continue;
                }
              }
              if(StartValueToRemove.StartValue != null && StartValueToRemove.StartValue.ConfiguredValueObject != null)
              {
                SymbolSelectionItem symbolInfo = StartValueToRemove.StartValue.ConfiguredValueObject.GetSymbolicData();
                dndData.AddSymbolicData(symbolInfo, StartValueToRemove);
              }
            }
            else
            {
              // For a group, every member that has a configured value is exported, so a group is
              // dragged out as its symbols.
              List<StartValuePresenter> svList = GetStartValuesOfGroup(StartValueToRemove);
              for(int i = 0; i < svList.Count; ++i)
              {
                if(svList[i].StartValue != null && svList[i].StartValue.ConfiguredValueObject != null)
                {
                  SymbolSelectionItem symbolInfo = svList[i].StartValue.ConfiguredValueObject.GetSymbolicData();
                  dndData.AddSymbolicData(symbolInfo, svList[i]);
                }
              }
            }
          }

          // DragDataList runs the whole outgoing drag and only returns once it has ended, so the
          // flag covers exactly that time.
          mDragDropActionActive = true;
          DragResult result = DragAndDrop.DragDataList(dndData);
          dndData.Dispose();
          mDragDropActionActive = false;

          mMouseDownInTree = false;

          // Only a MOVE result removes the source nodes from this tree; a copy or a cancel leaves
          // them in place.
          if(result == DragResult.MOVE)
            RemoveSelectedNodes();
        }
      }
    }

    private void mTreeList_DragObjectOver(object sender, DragObjectOverEventArgs e)
    {
      // test for first three items in treelist
      if(e.DropInfo.Index >= 0 && e.DropInfo.Index <= 2)
      {
        e.DropInfo.Valid = false;
      }
    }

    /// <summary>
    /// This event is fired when the drag object enters the target area, 
    /// the drop data format will be checked and the move or copy effects will be set
    /// The drag object in the treelist is not valid.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_DragEnter(object sender, DragEventArgs e)
    {
      // An in-tree drag is handled by DragOver and DragDrop, and the effect set there must not be
      // reset here.
      if(mMouseDownInTree == true)
        return;
      e.Effect = DragDropEffects.None;
      // In CANoePEX mode no drop is accepted; the effect stays None.
      if(mController.IsCANoePEX == true)
        return;

      // The out parameter stores the exchange client in the field, and DragDrop reads it later for
      // an external drop.
      if(IsValidDropData_SymbolData(e, out mDataExchangeClient) == true)
      {
        // This branch is never reached, because the method already returned above when
        // mMouseDownInTree is true.
        if(mMouseDownInTree == true)
        {
          e.Effect = DragDropEffects.Move;
        }
        else if((e.KeyState & 4) == 4 && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
        {
          e.Effect = DragDropEffects.Move; // preferred drop-op: Drop-Move is triggered by holding down shift button during drag
        }
        else
        {
          e.Effect = DragDropEffects.Copy; // a drop-op from another tree is per default copy
        }
      }
      else if(IsValidDropData_File(e, Properties.Resources.FileExtension))
      {
        e.Effect = DragDropEffects.Copy; // a drop-op from another tree is per default copy
        // The file flag makes DragOver skip all its checks and sends DragDrop to the import menu.
        mFileDrag = true;
      }
    }

    /// <summary>
    /// Handle when the drag object is over the treelist:
    /// determine whether the position where the drag object is over can support drag and drop.
    /// In this step only the file drag is not invalid, which should be processed later in the mTreeList_DragDrop event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_DragOver(object sender, DragEventArgs e)
    {
      if(mFileDrag == true || mController.IsCANoePEX == true)
        return;

      Point dragPoint = mTreeList.PointToClient(new Point(e.X, e.Y));
      TreeListHitInfo hitInfo = mTreeList.CalcHitInfo(dragPoint);
      TreeListNode dragTargetNode = null;
      
      // to show locators on horizontal border of cell
      bool isBottomBorderTest = false;

      // Over empty space below the rows, the target is worked out as the last child of the last
      // top-level node, and the locator is drawn on its bottom border.
      if(hitInfo.HitInfoType == HitInfoType.Empty)
      // hitInfo.Node will be null in this case, so caclulate drag target node manual here
      {
        // This expects at least one top-level node; ExecRemoveCmd recreates a group whenever the
        // list becomes empty.
        TreeListNode node = mTreeList.Nodes[mTreeList.Nodes.Count - 1];		// last node in tree
        // A collapsed last group with children would take the drop as its first child, which is
        // misleading, so the drop is refused.
        if(node.HasChildren && !node.Expanded)			// if the node has child nodes and is in collapsed state, drop must be first child
        {
          e.Effect = DragDropEffects.None;
          return;
        }
        else
        {
          dragTargetNode = mTreeList.Nodes[mTreeList.Nodes.Count - 1].Nodes.LastNode;
        }

        isBottomBorderTest = true;
      }
      else if(hitInfo.Node != null)
      {
        dragTargetNode = mTreeList.CalcHitInfo(dragPoint).Node;
        // Dropping on a node that has children points the target at its first child, unless the
        // previous sibling is expanded.
        if(dragTargetNode.HasChildren)
        {
          TreeListNode previousNode = dragTargetNode.PrevNode;
          if(previousNode == null || previousNode.Expanded == false)
          {
            // if node is expanded, the next node will be the first child, so this is normal case
            dragTargetNode = dragTargetNode.FirstNode;
          }
        }

        isBottomBorderTest = false;
      }
      else
      {
        e.Effect = DragDropEffects.None;
        return;
      }

      if(mDataExchangeClient != null && mMouseDownInTree == false)
      {
        // An external drag with no usable symbols is refused even if the position itself would be
        // valid.
        if(mDataExchangeClient.GetDropData().Count == 0)
        {
          e.Effect = DragDropEffects.None;
          return;
        }
        if(CanDragDrop(dragTargetNode, isBottomBorderTest))
        {
          if((e.KeyState & 4) == 4 && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
          {
            e.Effect = DragDropEffects.Move;
          }
          else
          {
            e.Effect = DragDropEffects.Copy;
          }
        }
      }
      else if(mMouseDownInTree == true)
      {
        List<TreeListNode> selectedNodes = new List<TreeListNode>();
        GetSelectedNodesWithoutNewLines(mTreeList.Nodes, ref selectedNodes);
        // The list is created just above, so it is never null here; an empty selection is left to
        // CanDragDrop.
        if(selectedNodes != null)
        {
          if(CanDragDrop(selectedNodes, dragTargetNode, isBottomBorderTest))
          {
            // Bits 8 and 1 are Ctrl and the left mouse button; holding Ctrl while dragging inside
            // the tree copies, and anything else moves.
            if((e.KeyState & (8 + 1)) == (8 + 1))
            {
              e.Effect = DragDropEffects.Copy;
            }
            else
            {
              e.Effect = DragDropEffects.Move;
            }
          }
          else
            e.Effect = DragDropEffects.None;
        }
      }
      // Repaints the tree so the drop locator follows the pointer.
      mTreeList.Invalidate();
    }

    private void mTreeList_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
    {
      if(e.EscapePressed == true || mController.IsCANoePEX == true)
      {
        e.Action = DragAction.Cancel;
        mMouseDownInTree = false;
      }
      else if(e.Action != DragAction.Drop)
      {
        // Main-StartValueControl has been resized (watch AnchorStyles)
        // => was moved out of drag area
        // => cancel drag and drop operation and finish MosuMove
        Point controlLoc = mTreeList.Location;
        // The tree's Location is in parent coordinates but is tested against its own client
        // rectangle; a failed test, or the left button coming up early, cancels the drag.
        if((MouseButtons != MouseButtons.Left) || (!mTreeList.ClientRectangle.Contains(controlLoc)))
        {
          e.Action = DragAction.Cancel;

          // guarantee deselect
          mTreeList_MouseUp(sender, new MouseEventArgs(Control.MouseButtons, 0, Control.MousePosition.X, Control.MousePosition.Y, 0));
        }
      }
    }
    #endregion // Event DragDrop

    #region Event for KeyBoard

    /// <summary>
    /// Event for the editing from the keyboard.
    /// Forwards the key presses in the active editor to the keyboard navigation.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_EditorKeyDown(object sender, KeyEventArgs e)
    {
      mKeyboardNavigationService.EditorKeyDown(e);
    }

    private void mTreeList_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
    {
      mTreeListService.FocusedColumnChanged(e);

      // AllowFocus is given back to the column being left, because it may have been switched off
      // below while a group was focused.
      if(e.OldColumn != null)
      {
        e.OldColumn.OptionsColumn.AllowFocus = true;
      }
      if(e.Column != null)
      {
        StartValuePresenter presenter = GetStartValueFromNode(mTreeList.FocusedNode);
        if(presenter != null && presenter.IsGroup == true)
        {
          // PgUp on the first cell of a group wraps to the Symbol column, which groups do not use,
          // so focus is sent to Name instead.
          if((e.OldColumn == mColComment) && (e.Column == mColSymbol))
          {
            // when PgUp has been pressed on first cell of a group
            mTreeList.FocusedColumn = mColName;
          }
          else if((e.Column == mColPhysValue) || (e.Column == mColUnit) || (e.Column == mColRawValue) || (e.Column == mColSymbol))
            e.Column.OptionsColumn.AllowFocus = false;
          else
            e.Column.OptionsColumn.AllowFocus = true;
        }
        else
        {
          e.Column.OptionsColumn.AllowFocus = true;
        }
      }
      UpdateCommands();
    }

    private void mTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
      mTreeListService.FocusedNodeChanged(e);

      if(e.Node != null && e.OldNode != null)
      {
        AdaptGroupNavigation(e);
      }
    }

    private void mTreeList_SelectionChanged(object sender, EventArgs e)
    {
      UpdateCommands();
    }

    private void mTreeList_KeyDown(object sender, KeyEventArgs e)
    {
      mKeyboardNavigationService.KeyDown(e);
    }

    #endregion // Event for KeyBoard

    #region Event for Mouse

    /// <summary>
    /// Event for the mouse operation when pressed
    /// handle the necessary information when the left button is pressed for the drag and drop operation in the treelist,
    /// handle the multiple selection ctrl key press or the shift key press,
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_MouseDown(object sender, MouseEventArgs e)
    {
      mTreeListService.MouseDown(e);
      mMultiSelectService.MouseDown(e);

      mTreeList.Focus();
      mDownHitInfo = mTreeList.CalcHitInfo(e.Location);

      // A click on no node clears the selection and never starts a drag.
      if(mDownHitInfo.Node == null)
      {
        mTreeList.Selection.Clear();
        return;
      }
      // Only a press on a cell arms an in-tree drag; clicks on indicators or buttons do not.
      if(mDownHitInfo.Column != null)
      {
        mMouseDownInTree = true;
      }
      if(e.Button == MouseButtons.Right)
      {
        // There aren't any problem when the ctrl key is pressed.
        // At this time, only one node is selected, so there is no need to unselect it.
        bool unselectOthers = mTreeList.OptionsSelection.MultiSelect == true
          && Control.ModifierKeys == Keys.None
          && mDownHitInfo.Node.Selected == true;
        SetFocusedNode(mDownHitInfo.Node, unselectOthers);

        TreeListNode focusedNode = mTreeList.FocusedNode;
        if(focusedNode != null && focusedNode.Selected != true)
        {
          focusedNode.Selected = true;
        }
      }
    }

    /// <summary>
    /// Mouse enter event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_MouseEnter(object sender, EventArgs e)
    {
      // A drag is allowed only if the pointer came in with no button pressed, so a drag that
      // started outside the tree and enters it while pressed does not begin a new drag here.
      mInitDragAndDrop = (MouseButtons != MouseButtons.Left && MouseButtons != MouseButtons.Right);
    }
    
    private void mTreeList_MouseMove(object sender, MouseEventArgs e)
    {
      if(mInitDragAndDrop == false)
      {
        return;
      }

      if(e.Button != MouseButtons.Left)
      {
        return;
      }

      // Drag operation only allowed for Leftclick in Treelist
      //
      // => Will not ocour in the following Situations:
      //   => DragDrop between TreeListControl and InputLine
      //   => Selection of Start-values in TreeList
      //   => Rightclick Context Menu 
      //   => Mouse hovers over MainStartValueControl/TreeListControl
      //   => Moving/Releasing of main window
      //   => Resizing the main window
      #region Drag Operation handling
      if(mMouseDownInTree == true && e.Button == MouseButtons.Left && mDownHitInfo != null)
      {
        Size dragSize = SystemInformation.DragSize;

        // The box is SystemInformation.DragSize, centred on the press point; with a 4x4 size,
        // moving more than 2 pixels in any direction starts the drag.
        Rectangle dragRect = new Rectangle(
          new Point(mDownHitInfo.MousePoint.X - dragSize.Width / 2, mDownHitInfo.MousePoint.Y - dragSize.Height / 2),
          dragSize);

        if(!dragRect.Contains(new Point(e.X, e.Y)))
        {
          mTreeList.DoDragDrop(mDownHitInfo, DragDropEffects.Move | DragDropEffects.Copy);
        }
      }
      #endregion // Drag Operation handling
    }

    private void mTreeList_MouseUp(object sender, MouseEventArgs e)
    {
      mTreeListService.MouseUp(e);

      // Releasing the button arms drag starts again for the next press.
      mInitDragAndDrop = true;
      mDownHitInfo = null;
      // The context menu is shown only on a plain right-click while the tree is idle, not during
      // editing or resizing.
      if(e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None && mTreeList.State == TreeListState.Regular)
      {
        mHitInfo = mTreeList.CalcHitInfo(e.Location);
        if(mHitInfo.HitInfoType == HitInfoType.Cell || mHitInfo.HitInfoType == HitInfoType.Empty)
        {
          if(mTreeList.Selection.Contains(mHitInfo.Node) == false)
          {
            SetFocusedNode(mHitInfo.Node, true);
          }
          // conversion from client to screen coordinates
          ShowPopupMenu(mTreeList.PointToScreen(e.Location));
        }
      }

      mMouseDownInTree = false;
    }
    #endregion // Event for Mouse

    #region Several other events from the events
    /// <summary>
    /// The popup menu is shown on the treelist,
    /// some needed handling will be performed to decide the displayed popup menu
    /// shown on the treelist
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mTreeList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      mTreeListService.PopupMenuShowing(e);

      // The built-in node menu is always suppressed, since this control shows its own popup on
      // MouseUp.
      if(e.Menu is TreeListNodeMenu)
      {
        e.Allow = false;
      }
      else if(e.Menu is TreeListColumnMenu)
      {
        // The loop runs backwards so that RemoveAt does not shift items that are still to be
        // checked.
        for(int i = ((TreeListColumnMenu)e.Menu).Items.Count - 1; i >= 0; --i)
        {
          DevExpress.Utils.Menu.DXMenuItem menuItem = ((TreeListColumnMenu)e.Menu).Items[i];
          if(menuItem.Tag.Equals(TreeListStringId.MenuColumnColumnCustomization))
          {
            ((TreeListColumnMenu)e.Menu).Items.RemoveAt(i);
          }
        }
      }
    }

    private void mTreeList_ShowingEditor(object sender, CancelEventArgs e)
    {
      // Name and Active are always editable; other columns are blocked on placeholder rows, and on
      // groups except for the comment.
      if(mTreeList.FocusedColumn != mColName && mTreeList.FocusedColumn != mColActive)
      {
        StartValuePresenter presenter = GetStartValueFromNode(mTreeList.FocusedNode);
        if(presenter != null)
        {
          if(presenter.IsNewLine == true)
          {
            e.Cancel = true;
          }
          else if(presenter.IsGroup == true && mTreeList.FocusedColumn != mColComment)
          {
            e.Cancel = true;
          }
        }
      }
      UpdateCommands();
    }

    private void mTreeList_ShownEditor(object sender, EventArgs e)
    {
      StartValuePresenter presenter = GetStartValueFromNode(mTreeList.FocusedNode);

      if(presenter != null &&
        presenter.IsGroup == false &&
        mTreeList.FocusedColumn == mColSymbol)
      {
        ComboBoxEdit comboEdit = mTreeList.ActiveEditor as ComboBoxEdit;
        if(comboEdit != null)
        {
          // The combo items are rebuilt each time the editor opens, because the symbol list
          // depends on the row.
          comboEdit.Properties.Items.Clear();
          if(presenter != null)
          {
            string[] values = presenter.GetValueSymbols();
            if(values.Length > 0)
            {
              comboEdit.Properties.Items.AddRange(values);
            }
          }
        }
      }
      UpdateCommands();
      mKeyboardNavigationService.ShownEditor();
    }

    private void mTreeList_HiddenEditor(object sender, EventArgs e)
    {
      mTreeList.RefreshNode(mTreeList.FocusedNode);
      // Closing the editor resets the drag flag, because a cancelled operation can skip MouseUp.
      mMouseDownInTree = false; // necessary if user pressed Alt+F4 to cancel the operation
      UpdateCommands();
    }

    #region ---------- Activation Check Edit
    private void repositoryItemCheckEditEnabled_EditValueChanged(object sender, EventArgs e)
    {
      // The editor is closed at once so the activation change is committed on a single click.
      mTreeList.CloseEditor();
      mTreeList.RefreshNode(mTreeList.FocusedNode);
    }
    #endregion

    #region ---------- Array Drop Down
    private void repositoryItemArrayEdit_EditValueChanged(object sender, EventArgs e)
    {
      mTreeList.RefreshNode(mTreeList.FocusedNode);
    }

    private void repositoryItemArrayEdit_PopupClosedChanged(object sender, EventArgs e)
    {
      mTreeList.CloseEditor();
    }
    #endregion

    #region ---------- Validator
    private void mTreeList_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
    {
      // NoAction keeps the editor open and shows a format error on the cell instead of the default
      // message box.
      e.ExceptionMode = ExceptionMode.NoAction;
      mModel.GUIValidator.Grid.ShowErrorIconInActiveEditor = true;
      mModel.GUIValidator.ResultCollector.SetErrorText(ValidationErrorClass.FormatError, mTreeList.FocusedNode, GetModelElementHandle(mTreeList.FocusedColumn), Properties.Resources.Validation_FormatNumber);
      mTreeList.InvalidateNode(mTreeList.FocusedNode);
    }
    #endregion // Validator

    #endregion

    #endregion // Event implementation

    #region IStartValueObserver Members
    /// <summary>
    /// Callback when a start value has been initialized,
    /// a new line is added to the group of the start value.
    /// </summary>
    /// <param name="startValue"></param>
    public void OnStartValueInitialized(StartValuePresenter startValue)
    {
      // A placeholder row is added to the group of the start value that was just initialized, so
      // the group keeps an empty line for new input.
      StartValuePresenter newLinePresenter = StartValuePresenter.CreateNewLinePresenter(mController, startValue.Parent);
      AddStartValueToGroup(newLinePresenter, startValue.Parent, false);
    }
    #endregion

    #region ITreeListCommandHandler interface impl
    /// <summary>
    /// execute the remove object in the treelist and keep the undo/redo ability, so that the removed data can be handled
    /// in the undo/redo function. always keep the group in the treelist.
    /// </summary>
    public void ExecRemoveCmd(Dictionary<int, StartValuePresenter> startValueList)
    {
      // keep focused row, which is replaced by successor
      StartValuePresenter sv = mTreeList.GetDataRecordByNode(mTreeList.FocusedNode.NextNode) as StartValuePresenter;
      // sv null if end of list reached
      TreeListNode focusedNode = sv != null ? mTreeList.FindNodeByKeyID(sv.ID) : null;
      mTreeList.FocusedNode = focusedNode;

      TreeListViewState treeViewState = new TreeListViewState(mTreeList);

      mTreeList.BeginUpdate();
      // The view state is saved after BeginUpdate and restored before EndUpdate, so expansion and
      // scrolling survive the model changes without repainting in between.
      treeViewState.SaveState();

      mTreeList.LockReloadNodes();

      foreach(StartValuePresenter presenter in startValueList.Values)
      {
        mModel.StartValues.Remove(presenter);
        if(presenter.StartValue != null)
        {
          // The presenter's start value is disposed here, so any undo has to rebuild it rather
          // than reuse this instance.
          presenter.StartValue.Dispose();
        }
      }

      mTreeList.UnlockReloadNodes();

      treeViewState.LoadState();

      mTreeList.EndUpdate();

      // The tree must never be empty, because DragOver reads the last top-level node; a new empty
      // group is created instead.
      if(mModel.StartValues.Count == 0)
      {
        ExecCreateGroupCmd(0, null);
      }

      // set focus to "name" column
      mTreeList.FocusedColumn = mColName;

      mModel.SetModified();
    }

    /// <summary>
    /// Execute the add object command in the treelist,
    /// the come one or move objects will be inserted in the insert position in the treelist, 
    /// if the insert object does not group, a new line object will be added after all.
    /// </summary>
    /// <param name="startValueList"></param>
    public void ExecAddCmd(Dictionary<int, StartValueBaseDataExchange> startValueList)
    {
      if(startValueList.Count <= 0)
        return;

      TreeListViewState treeViewState = new TreeListViewState(mTreeList);
      treeViewState.SaveState();

      mTreeList.BeginUpdate();
      mTreeList.LockReloadNodes();

      StartValuePresenter lastStartValuePresenter = null;
      StartValuePresenter newLinePresenter = null;

      // collect the inserted presenters to select them afterwards
      List<StartValuePresenter> insertedPresenterList = new List<StartValuePresenter>();

      foreach(KeyValuePair<int, StartValueBaseDataExchange> kvp in startValueList)
      {
        newLinePresenter = null;
        if(kvp.Value is StartValueDataExchange)
        {
          // The key is an index in the model; a StartValueDataExchange joins the group of the row
          // that is at that index right now.
          StartValuePresenter targetSVP = mModel.StartValues[kvp.Key];
          newLinePresenter = targetSVP.Parent;
        }
        lastStartValuePresenter = StartValuePresenter.CreateSymbolPresenterFromExchangeData(mController, newLinePresenter, kvp.Value);
        // Inserts run in dictionary order, so each key has to be valid after the earlier inserts
        // have already shifted the list.
        mModel.StartValues.Insert(kvp.Key, lastStartValuePresenter);
        insertedPresenterList.Add(lastStartValuePresenter);

        // With no parent found, the inserted item is a group itself, so it gets its own
        // placeholder line at the next index.
        if(newLinePresenter == null)
        {
          newLinePresenter = lastStartValuePresenter;
          lastStartValuePresenter = StartValuePresenter.CreateNewLinePresenter(mController, newLinePresenter);
          mModel.StartValues.Insert(kvp.Key + 1, lastStartValuePresenter);
          insertedPresenterList.Add(lastStartValuePresenter);
        }
      }
      mTreeList.UnlockReloadNodes();

      mTreeList.EndUpdate();

      treeViewState.LoadState();

      SelectStartValues(insertedPresenterList);
      mTreeList.FocusedColumn = mColName;

      mModel.SetModified();
    }

    /// <summary>
    /// execute the insert group command in the treelist,
    /// a new group can be inserted in the adjusted position in the treelist, child elements can be added when
    /// necessary; 
    /// an new group always has one line to enable the place holder funtion.
    /// </summary>
    /// <param name="insertIndex"></param>
    /// <param name="startValueList"></param>
    public void ExecCreateGroupCmd(int insertIndex, Dictionary<int, StartValuePresenter> startValueList)
    {
      TreeListViewState treeViewState = new TreeListViewState(mTreeList);
      treeViewState.SaveState();

      mTreeList.BeginUpdate();
      mTreeList.LockReloadNodes();

      // A group is always created with empty name and comment and always gets a placeholder line,
      // even when no values are passed in.
      StartValuePresenter groupPresenter = StartValuePresenter.CreateGroupPresenter(mController, "", "", true);
      mModel.StartValues.Insert(insertIndex, groupPresenter);

      // values can be empty when pressing 'add' button
      List<StartValuePresenter> svps = null;
      if(startValueList != null)
      {
        svps = startValueList.Values.ToList();
      }
      else
      {
        svps = new List<StartValuePresenter>();
      }
      StartValuePresenter newLinePresenter = StartValuePresenter.CreateNewLinePresenter(mController, groupPresenter);
      svps.Add(newLinePresenter);

      // Children are placed in reverse order, each right behind the group, so they end up in their
      // original order with the new line last; with a, b, n placed as n, b, a the result is group,
      // a, b, n.
      for(int idx = svps.Count - 1; idx >= 0; --idx)
      {
        StartValuePresenter svp = svps[idx];
        svp.Parent = groupPresenter;
        MoveDataToBehindTarget(svp, groupPresenter);
      }
      mTreeList.UnlockReloadNodes();

      mTreeList.EndUpdate();

      treeViewState.LoadState();

      // set focused node to group
      TreeListNode groupNode = mTreeList.FindNodeByKeyID(groupPresenter.ID);
      // The new group is expanded so its placeholder line can be seen before it takes the focus.
      if(groupNode != null && groupNode.Expanded == false)
        groupNode.Expanded = true;

      FocusStartValueNode(groupNode);

      mModel.SetModified();
    }
    #endregion
  }
}
