/*
 * Implements the grouping host interface for the legend grid and handles selection sync and
 * deletion of legend rows. The grouping methods translate between group handles (negative values
 * are treated as group rows) and child row handles via the grid view. Selection changes are pushed
 * to the graphic view, focused row first and then the full selection. Deletion asks the graphic
 * view to cut symbols first and only edits mLegendList and grouping when the returned code reaches
 * the default branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Graphic.GUI;
using JaldaNex.Graphic.GroupingHelper;

namespace JaldaNex.Graphic
{
    public partial class LegendPanel : UserControl, IGroupingPresenterListHost
    {

        #region IGroupingPresenterListHost Methods

        public int GetFirstRowHandleInTheGroup(int rowIndex)
        {
            return mGraphicLegendGridView.GetChildRowHandle(rowIndex, 0);
        }

        public int GetLastRowHandleInTheGroup(int rowIndex)
        {
            // The last child sits at position count minus one; a group with three children yields
            // child position 2.
            return mGraphicLegendGridView.GetChildRowHandle(rowIndex, mGraphicLegendGridView.GetChildRowCount(rowIndex) - 1);
        }

        public int GetLastRowHandleInThePreviousGroup(int rowIndex)
        {

            // Handle -1 has nothing before it, so -1 is returned unchanged.
            if (rowIndex == -1)
            {
                return -1;
            }

            // Stepping the group handle up by one reaches the adjacent group: -2 becomes -1, and
            // the last child of -1 is returned.
            rowIndex++;
            return mGraphicLegendGridView.GetChildRowHandle(rowIndex, mGraphicLegendGridView.GetChildRowCount(rowIndex) - 1);
        }

        public int GetNextSymbolRow(int rowIndex)
        {
            // A negative value is a group row, so its first child is returned; a data row simply
            // advances to the next handle.
            if (rowIndex < 0)
            {
                return mGraphicLegendGridView.GetChildRowHandle(rowIndex, 0);
            }
            return rowIndex += 1;
        }

        public AxisGroup GetAxisGroup(int rowIndex)
        {
            return mLegendList[rowIndex].AxisGroup;
        }

        public int GetChildRowCount(int groupIndex)
        {
            return mGraphicLegendGridView.GetChildRowCount(groupIndex);
        }

        public void RemoveAxisGroup(int groupHandle)
        {
            //not necessary to implement here
        }

        /// <summary>
        /// No group rows are built by this host; callers always receive null.
        /// </summary>
        public GroupingPresenter CreateGroupRow(List<GroupingPresenter> signals)
        {
            return null;

        }

        #endregion

        #region Refresh selection

        public void RefreshSelection()
        {
            RefreshFocusedRow();
            List<int> selectedRows = new List<int>();
            foreach (int row in mGraphicLegendGridView.GetSelectedRows())
            {
                selectedRows.Add(row);
            }
            // The selected handles are copied into a new list, which is passed by reference.
            mGraphicView.SelectedSymbolsChanged(ref selectedRows);
        }

        private void RefreshFocusedRow()
        {
            LegendPresenter focusedSymbol = (LegendPresenter)mGraphicLegendGridView.GetFocusedRow();

            if (focusedSymbol != null)
            {
                int rowHandle = mGraphicLegendGridView.FocusedRowHandle;
                // A negative focused handle means a group row has focus, so the handle is rebuilt
                // from the presenter's position in mLegendList.
                if(mGraphicLegendGridView.FocusedRowHandle < 0)
                {
                    int rowIndex = mLegendList.IndexOf(focusedSymbol);
                    rowHandle = mGraphicLegendGridView.GetRowHandle(rowIndex);
                }
                mGraphicView.SelectedIndexChanged(rowHandle);
            }
        }

        #endregion

        #region Validations

        public bool IsValidDataIndex(int index)
        {
            // Valid indices run from 0 to Count minus one; an empty list makes every index
            // invalid.
            bool ret = true;
            if (index < 0 || index >= mLegendList.Count)
            {
                ret = false;
            }
            return ret;
        }

        public void RemoveSelectedItems()
        {
            if (mGraphicLegendGridView.SelectedRowsCount > 0)
            {
                List<int> selectedRows = new List<int>();

                foreach (int row in mGraphicLegendGridView.GetSelectedRows())
                {
                    selectedRows.Add(row);
                }

                // The returned code decides everything below; the listed codes only pick an error
                // message and leave the legend untouched.
                int result = mGraphicView.CutSymbols(selectedRows);

                string msg = "";
                switch (result)
                {
                    case 10:
                        msg = GlobalStringResources.CopyCutInternalError;
                        break;
                    case 11:
                        msg = GlobalStringResources.CopyCutOutOfMemory;
                        break;
                    case 12:
                        msg = GlobalStringResources.CopyCutIOFailed;
                        break;
                    case 13:
                        msg = GlobalStringResources.CopyCutPasteNoAccessClipboard;
                        break;
                    case 1:
                    case 2:
                    case 101:
                    case 102:
                    case 103:
                        msg = GlobalStringResources.CopyCutInternalError;
                        break;
                    default:
                        int[] legendRows = mGraphicLegendGridView.GetSelectedRows();

                        // Positions are removed from the end of the array, so an ascending
                        // selection such as 1 and 3 drops 3 before 1 without shifting it.
                        for (int i = legendRows.Length - 1; i >= 0; i--)
                        {
                            mLegendList.RemoveAt(legendRows[i]);
                        }
                        // Emptied groups are checked only after the rows are gone, then the
                        // grouping order is rebuilt.
                        mGroupingUtils.CheckRemoveGroups();
                        mGroupingUtils.ReorderGroupingList();
                        // Reselecting the focused row only makes sense while rows remain.
                        if (mLegendList.Count > 0)
                        {
                            mGraphicLegendGridView.SelectRow(mGraphicLegendGridView.FocusedRowHandle);
                        }

                        break;
                }
                // Zero falls through the default branch without a message box.
                if (result != 0)
                {
                    MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion


    }
}
