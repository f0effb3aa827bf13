// Stand-in for DevExpress.XtraVerticalGrid.Rows.VGridRows (third-party DevExpress): the rows of a grid or a parent row.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridRows : Collection<BaseRow>
    {
        private readonly BaseRow mParent;
        private readonly VGridControlBase mGrid;

        public VGridRows(BaseRow parent)
        {
            mParent = parent;
        }

        public VGridRows(VGridControlBase grid)
        {
            mGrid = grid;
        }

        public void AddRange(BaseRow[] rows)
        {
            foreach (BaseRow row in rows)
            {
                Add(row);
            }
        }

        /// <summary>
        /// Only insertion sets ParentRow and refreshes the grid in this stub; removing rows and
        /// Clear do neither, unlike DevExpress, which updates the grid on any change.
        /// </summary>
        protected override void InsertItem(int index, BaseRow item)
        {
            item.ParentRow = mParent;
            base.InsertItem(index, item);
            (mGrid ?? mParent?.Grid)?.RefreshGrid();
        }

        public bool HasVisibleItems => this.Any(r => r.Visible);

        public BaseRow FirstVisible => this.FirstOrDefault(r => r.Visible);
    }
}
