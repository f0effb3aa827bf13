// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn (third-party DevExpress): a column of a TreeList.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        private string mCaption;

        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";

        public string Caption
        {
            get { return mCaption ?? FieldName; }
            set { mCaption = value; }
        }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                mVisible = value;
                TreeList?.RaiseColumnChanged(this);
            }
        }
        public bool ReadOnly { get; set; }

        /// <summary>
        /// The place among the visible columns, -1 when hidden. Setting it shows the column at that place (-1 hides
        /// it); while the tree list initializes, the value is kept as the column's order among the others.
        /// </summary>
        public int VisibleIndex
        {
            get { return !mVisible ? -1 : TreeList != null ? TreeList.VisibleColumns.IndexOf(this) : mVisibleIndex; }
            set
            {
                if (value >= 0 && TreeList != null && !TreeList.Initializing)
                {
                    List<TreeListColumn> columns = TreeList.VisibleColumns;
                    columns.Remove(this);
                    columns.Insert(Math.Min(value, columns.Count), this);
                    for (int i = 0; i < columns.Count; i++)
                    {
                        columns[i].mVisibleIndex = i;
                    }
                }
                else if (value >= 0)
                {
                    mVisibleIndex = value;
                }
                Visible = value >= 0;
            }
        }

        /// <summary>
        /// The key the tree list orders its visible columns by.
        /// </summary>
        internal int VisibleOrder
        {
            get { return mVisibleIndex; }
        }

        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public RepositoryItem ColumnEdit { get; set; }
        public Type ColumnType { get; set; } = typeof(object);
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public TreeList TreeList { get; internal set; }
        public int AbsoluteIndex => TreeList != null ? TreeList.Columns.IndexOf(this) : -1;

        public override string ToString()
        {
            return Caption;
        }
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
    
        public System.Windows.Forms.SortOrder SortOrder { get; set; }

        /// <summary>The position among the sorted columns (-1: not sorted).</summary>
        public int SortIndex { get; set; } = -1;

        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

        private bool mVisible = true;
        private int mVisibleIndex;
    }
}
