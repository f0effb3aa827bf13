// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): shows the results of a property
// grid row's model elements as the row's tooltip.
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace Vector.ValidationFramework
{
    public class PropertyGridValidation
    {
        private readonly ResultCollector mResultCollector;
        private readonly GeneralValidation mGeneral;

        internal PropertyGridValidation(ResultCollector resultCollector, GeneralValidation general)
        {
            mResultCollector = resultCollector;
            mGeneral = general;
        }

        /// <summary>Puts the error text found for the row's elements in the row's tooltip; returns it (null: none).</summary>
        public string DisplayErrorWithoutMapping(BaseRow row, CustomDrawRowValueCellEventArgs e, ModelElementCollection elements)
        {
            foreach (var element in elements.Elements)
            {
                uint errorClass;
                string text = mResultCollector.GetAnyErrorText(element.Item1, element.Item2, out errorClass);
                if (text != null)
                {
                    row.Properties.ToolTip = text;
                    return text;
                }
            }
            return null;
        }
    }
}
