// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): marks a tree cell whose model
// properties have an error.
using System.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace Vector.ValidationFramework
{
    public class TreeListValidation
    {
        private readonly ResultCollector mResultCollector;

        internal TreeListValidation(ResultCollector resultCollector)
        {
            mResultCollector = resultCollector;
        }

        public void DisplayErrorWithoutMapping(TreeListColumn column, int dataSourceRowIndex, CustomDrawNodeCellEventArgs e, ModelElementCollection elements)
        {
            if (mResultCollector.HasErrors(elements))
            {
                e.Appearance.BackColor = Color.MistyRose;
            }
        }
    }
}
