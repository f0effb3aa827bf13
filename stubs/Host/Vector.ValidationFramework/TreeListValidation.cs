// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): shows the results of a tree list
// cell's model elements as the cell's error text.
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace Vector.ValidationFramework
{
    public class TreeListValidation
    {
        private readonly ResultCollector mResultCollector;
        private readonly GeneralValidation mGeneral;

        internal TreeListValidation(ResultCollector resultCollector, GeneralValidation general)
        {
            mResultCollector = resultCollector;
            mGeneral = general;
        }

        /// <summary>The error text found for the cell's elements, or null; it is put in the cell's tooltip text.</summary>
        public string DisplayErrorWithoutMapping(TreeListColumn column, int rowHandle, CustomDrawNodeCellEventArgs e, ModelElementCollection elements)
        {
            foreach (var element in elements.Elements)
            {
                uint errorClass;
                string text = mResultCollector.GetAnyErrorText(element.Item1, element.Item2, out errorClass);
                if (text != null)
                {
                    return text;
                }
            }
            return null;
        }
    }
}
