// Stand-in for DevExpress.XtraGrid.Views.Base.ViewFilter (third-party DevExpress): the column conditions of a view,
// joined with And into its ActiveFilterString.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ViewFilter
    {
        private readonly ColumnView mView;
        private readonly List<ViewColumnFilterInfo> mItems = new List<ViewColumnFilterInfo>();

        public ViewFilter(ColumnView view)
        {
            mView = view;
        }

        public int Count => mItems.Count;

        public void Add(ViewColumnFilterInfo info)
        {
            mItems.RemoveAll(i => i.Column == info.Column);
            mItems.Add(info);
            mView.SetFilterCore(string.Join(" And ", mItems.Select(i => i.Filter.FilterString).Where(s => s.Length > 0)));
        }

        public void Clear()
        {
            mItems.Clear();
            mView.SetFilterCore("");
        }

        internal void Reset()
        {
            mItems.Clear();
        }

        public IEnumerator<ViewColumnFilterInfo> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }
}
