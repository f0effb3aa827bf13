using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Controls
{
    /// <summary>
    /// The tree list of the offline sources: it shows a (synchronized) list of source view models
    /// and reports the selected view models.
    /// </summary>
    public class OfflineSourceTreeList : TreeList
    {
        public OfflineSourceTreeList()
        {
            SelectionChanged += (sender, e) => OnSelectedItemsChanged();
            FocusedNodeChanged += (sender, e) => OnSelectedItemsChanged();
        }

        /// <summary>
        /// Raised when the selection changed.
        /// </summary>
        public event EventHandler SelectedItemsChanged;

        /// <summary>
        /// The list of view models shown; a list that reports its changes keeps the tree up to date.
        /// </summary>
        public object SynchronizedDataSource
        {
            get { return mSynchronizedDataSource; }
            set
            {
                mSynchronizedDataSource = value;
                DataSource = value;
                OnSelectedItemsChanged();
            }
        }

        /// <summary>
        /// The view models of the selected rows.
        /// </summary>
        internal IList<IOfflineSourceViewModel> SelectedItems
        {
            get { return Selection.ToEnumerable<IOfflineSourceViewModel>().ToList(); }
        }

        /// <summary>
        /// Lays out the columns as the states say (if there are any), then keeps the states up to
        /// date with the columns.
        /// </summary>
        internal void BindTreeListColumnsOnceThenOneWayToSource(IList<IColumnState> columnStates)
        {
            if (columnStates == null)
            {
                return;
            }

            foreach (IColumnState state in columnStates)
            {
                TreeListColumn column = Columns.Cast<TreeListColumn>().FirstOrDefault(item => item.FieldName == state.FieldName);
                if (column != null)
                {
                    column.Visible = state.Visible;
                    column.VisibleIndex = state.VisibleIndex;
                    column.Width = state.Width;
                }
            }

            mColumnStates = columnStates;
            ColumnChanged += (sender, e) => WriteColumnStates();
            Resize += (sender, e) => WriteColumnStates();
            WriteColumnStates();
        }

        /// <summary>
        /// Writes the layout of all columns into the bound states.
        /// </summary>
        internal void WriteColumnStates()
        {
            if (mColumnStates == null)
            {
                return;
            }

            mColumnStates.Clear();
            foreach (TreeListColumn column in Columns)
            {
                mColumnStates.Add(new ColumnState
                {
                    FieldName = column.FieldName,
                    Visible = column.Visible,
                    VisibleIndex = column.VisibleIndex,
                    Width = column.Width
                });
            }
        }

        private void OnSelectedItemsChanged()
        {
            SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        private object mSynchronizedDataSource;
        private IList<IColumnState> mColumnStates;
    }
}
