// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (third-party DevExpress): a column of a grid view bound to a field
// of the rows. A new column is hidden (VisibleIndex -1) until Visible or VisibleIndex is set.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        private string mCaption;
        private int mVisibleIndex = -1;

        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";

        public string Caption
        {
            get { return mCaption ?? FieldName; }
            set { mCaption = value; }
        }

        public bool Visible
        {
            get { return mVisibleIndex >= 0; }
            set
            {
                if (value && mVisibleIndex < 0)
                {
                    mVisibleIndex = View != null ? View.Columns.Count : 0;
                }
                else if (!value)
                {
                    mVisibleIndex = -1;
                }
                View?.LayoutChanged();
            }
        }

        public int VisibleIndex
        {
            get { return mVisibleIndex; }
            set
            {
                mVisibleIndex = value < 0 ? -1 : value;
                View?.LayoutChanged();
            }
        }

        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public ColumnSortMode SortMode { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public object Tag { get; set; }

        /// <summary>The view the column belongs to.</summary>
        public ColumnView View { get; internal set; }

        public int AbsoluteIndex => View != null ? View.Columns.IndexOf(this) : -1;

        public override string ToString()
        {
            return Caption;
        }

        public DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }
        /// <summary>Widens or narrows the column to its content.</summary>
        public void BestFit()
        {
            ColumnView view = View;
            if (view != null && view.GridControl != null && view.GridColumnIndex(this) >= 0)
            {
                view.GridControl.AutoResizeColumn(view.GridColumnIndex(this));
            }
        }
    
        public string FieldNameSortGroup { get; set; } = "";

        /// <summary>Width of the column on screen.</summary>
        public int VisibleWidth => Visible ? Width : 0;

        /// <summary>The editor the column's cells use: ColumnEdit, else a text editor.</summary>
        public RepositoryItem RealColumnEdit
        {
            get { return ColumnEdit ?? new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit(); }
        }


        /// <summary>The column's sort order; setting it sorts the view by this column, None on the sort column unsorts the view.</summary>
        public DevExpress.Data.ColumnSortOrder SortOrder
        {
            get { return mSortOrder; }
            set
            {
                bool sorted = mSortOrder != DevExpress.Data.ColumnSortOrder.None && GroupIndex < 0;
                mSortOrder = value;
                if (View != null && value != DevExpress.Data.ColumnSortOrder.None)
                {
                    View.SortBy(this, value == DevExpress.Data.ColumnSortOrder.Descending);
                }
                else if (View != null && sorted)
                {
                    View.ClearSorting();
                }
            }
        }

        private DevExpress.Data.ColumnSortOrder mSortOrder;

        /// <summary>Sets the sort order the view sorts by, without sorting again.</summary>
        internal void SetSortOrder(DevExpress.Data.ColumnSortOrder order)
        {
            mSortOrder = order;
        }

        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
    

        public int SortIndex { get; set; } = -1;
    

        /// <summary>The column's place among the grouped columns (-1: not grouped); setting it regroups the view's rows.</summary>
        public int GroupIndex
        {
            get { return mGroupIndex; }
            set
            {
                mGroupIndex = value;
                View?.LayoutChanged();
            }
        }

        private int mGroupIndex = -1;
        public System.Collections.Generic.List<GridSummaryItem> Summary { get; } = new System.Collections.Generic.List<GridSummaryItem>();

        public string GetCaption()
        {
            return Caption;
        }

        public FixedStyle Fixed { get; set; }
        public string ToolTip { get; set; } = "";

        /// <summary>The column's handle (its index in the view's columns).</summary>
        public int ColumnHandle => AbsoluteIndex;

        public DevExpress.XtraGrid.ColumnGroupInterval GroupInterval { get; set; }
    
        /// <summary>How the column formats its values for display.</summary>
        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();

        /// <summary>The filter of the column; setting it filters the view's rows.</summary>
        public ColumnFilterInfo FilterInfo
        {
            get { return mFilterInfo; }
            set
            {
                mFilterInfo = value ?? new ColumnFilterInfo();
                DevExpress.XtraGrid.Views.Base.ColumnView view = View as DevExpress.XtraGrid.Views.Base.ColumnView;
                if (view != null)
                {
                    if (mFilterInfo.FilterString.Length > 0)
                    {
                        view.ActiveFilter.Add(new DevExpress.XtraGrid.Views.Base.ViewColumnFilterInfo(this, mFilterInfo));
                    }
                    else
                    {
                        view.ActiveFilter.Clear();
                    }
                }
            }
        }

        private ColumnFilterInfo mFilterInfo = new ColumnFilterInfo();
    }
}
