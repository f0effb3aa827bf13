// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): marks a tree list cell whose
// model element (object and column handle) has an error.
using System.Collections.Generic;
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

        /// <summary>
        /// The error text of the cell painted last, null when it has none.
        /// </summary>
        public string LastErrorText { get; private set; }

        public void ResetMapping()
        {
            LastErrorText = null;
        }

        /// <summary>
        /// Paints the cell as an error when one of the model elements has an error.
        /// </summary>
        public void DisplayErrorWithoutMapping(TreeListColumn column, int focusedRowIndex, CustomDrawNodeCellEventArgs e, List<KeyValuePair<object, int>> modelElements)
        {
            LastErrorText = null;
            foreach (KeyValuePair<object, int> element in modelElements)
            {
                string errorText = mResultCollector.GetErrorText(element.Key, element.Value);
                if (errorText != null)
                {
                    LastErrorText = errorText;
                    e.Appearance.BackColor = Color.MistyRose;
                    return;
                }
            }
        }

        /// <summary>
        /// Paints the cell as an error when one of the model elements (object and property name) has an error.
        /// </summary>
        public void DisplayErrorWithoutMapping(TreeListColumn column, int focusedRowIndex, CustomDrawNodeCellEventArgs e, ModelElementCollection modelElements)
        {
            LastErrorText = null;
            foreach (var element in modelElements.Elements)
            {
                uint errorClass;
                string errorText = mResultCollector.GetAnyErrorText(element.Item1, element.Item2, out errorClass);
                if (errorText != null)
                {
                    LastErrorText = errorText;
                    e.Appearance.BackColor = Color.MistyRose;
                    return;
                }
            }
        }
    }
}
