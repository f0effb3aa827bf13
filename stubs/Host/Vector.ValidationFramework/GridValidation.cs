// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): maps grid cells to the object
// properties validated and marks a cell whose property has an error (and its open editor, where asked to).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Vector.WinFormsMvvm;

namespace Vector.ValidationFramework
{
    public class GridValidation
    {
        private readonly ResultCollector mResultCollector;
        private readonly Dictionary<Tuple<GridColumn, int>, Tuple<object, string>> mMappings = new Dictionary<Tuple<GridColumn, int>, Tuple<object, string>>();

        internal GridValidation(ResultCollector resultCollector)
        {
            mResultCollector = resultCollector;
        }

        public void StoreMapping<T>(GridColumn column, int dataSourceRowIndex, object dataObject, Expression<Func<T>> property)
        {
            mMappings[Tuple.Create(column, dataSourceRowIndex)] = Tuple.Create(dataObject, NameOfHelper.GetNameOf(property));
        }

        public void DisplayError(GridColumn column, int dataSourceRowIndex, RowCellCustomDrawEventArgs e)
        {
            Tuple<object, string> mapping;
            if (!mMappings.TryGetValue(Tuple.Create(column, dataSourceRowIndex), out mapping))
            {
                return;
            }
            foreach (ValidationErrorClass errorClass in Enum.GetValues(typeof(ValidationErrorClass)))
            {
                if (mResultCollector.GetErrorText(errorClass, mapping.Item1, mapping.Item2) != null)
                {
                    e.Appearance.BackColor = errorClass == ValidationErrorClass.LocalModelWarning ? Color.LightYellow : Color.MistyRose;
                    return;
                }
            }
        }

        /// <summary>
        /// Whether the active editor shows the error icon of its cell.
        /// </summary>
        public bool ShowErrorIconInActiveEditor { get; set; }

        public void ResetMapping()
        {
            mMappings.Clear();
        }

        private readonly Dictionary<Tuple<GridColumn, int>, ModelElementCollection> mDrawnElements = new Dictionary<Tuple<GridColumn, int>, ModelElementCollection>();

        /// <summary>
        /// Paints the cell as an error when a property of the model elements has an error.
        /// </summary>
        public void DisplayErrorWithoutMapping(GridColumn column, int dataSourceRowIndex, RowCellCustomDrawEventArgs e, ModelElementCollection elements)
        {
            mDrawnElements[Tuple.Create(column, dataSourceRowIndex)] = elements;
            string errorText = mResultCollector.GetAnyErrorText(elements);
            if (errorText != null)
            {
                e.Appearance.BackColor = Color.MistyRose;
                DisplayErrorInActiveEditor(e, errorText);
            }
        }

        private readonly ToolTip mEditorToolTip = new ToolTip();

        /// <summary>
        /// Where ShowErrorIconInActiveEditor asks for it, the open editor of the painted cell (which covers the cell) is
        /// marked as the cell is, with the error text as its tooltip.
        /// </summary>
        private void DisplayErrorInActiveEditor(RowCellCustomDrawEventArgs e, string errorText)
        {
            ColumnView view = e.Column.View;
            if (!ShowErrorIconInActiveEditor || view == null || view.ActiveEditor == null || view.FocusedRowHandle != e.RowHandle || view.FocusedColumn != e.Column)
            {
                return;
            }
            foreach (Control control in new Control[] { view.ActiveEditor }.Concat(view.ActiveEditor.Controls.Cast<Control>()))
            {
                control.BackColor = e.Appearance.BackColor;
                mEditorToolTip.SetToolTip(control, errorText);
            }
        }

        /// <summary>
        /// True where the elements the cell showed last have an error.
        /// </summary>
        public bool HasErrors(GridColumn column, int dataSourceRowIndex)
        {
            ModelElementCollection elements;
            return mDrawnElements.TryGetValue(Tuple.Create(column, dataSourceRowIndex), out elements) && mResultCollector.HasErrors(elements);
        }

        /// <summary>
        /// Paints the cell as an error when one of the model elements (object and column handle) has an error.
        /// </summary>
        public void DisplayErrorWithoutMapping(GridColumn column, int dataSourceRowIndex, RowCellCustomDrawEventArgs e, IList<KeyValuePair<object, int>> errorSources)
        {
            foreach (KeyValuePair<object, int> source in errorSources)
            {
                string errorText = mResultCollector.GetErrorText(source.Key, source.Value);
                if (errorText != null)
                {
                    e.Appearance.BackColor = Color.MistyRose;
                    DisplayErrorInActiveEditor(e, errorText);
                    return;
                }
            }
        }
    }
}
