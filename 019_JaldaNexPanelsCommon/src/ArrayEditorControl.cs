/*
 * Shows a two-column string array of Rx/Tx pairs as grid rows, lets the user edit them, checks
 * each row and writes the result back. AddDataToGrid copies Array.StringAsArray into a BindingList
 * of ArrayElement that the grid is bound to, and measures row height along the way. Each cell edit
 * runs CellValueChanged, which normalizes an edited Rx value, may rewrite Tx to fit it, and
 * revalidates every row. UpdateModel serializes the rows back into Array.ArrayAsString. The Array
 * property must be set before AddDataToGrid or UpdateModel is called, because both read it.
 */
namespace JaldaNex.Panels.Common
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using Vector.Common.DevExpress;
    using Vector.CommonUtilities;
    using JaldaNex.Panels.Common.ArrayEdit;
    using Vector.ValidationFramework;

    public partial class ArrayEditorControl : DevExpress.XtraEditors.XtraUserControl
    {
        private XtraGridGeneralService mXtraGridService;   
        private XtraGridKeyboardNavigationService mKeyboardNavigationService;
        
        /// <summary>
        /// Data source of the grid. A row's position in this list is also the data-source row index
        /// used by the validator's cell mappings and by CustomDrawCell.
        /// </summary>
        private BindingList<ArrayElement> mList = new BindingList<ArrayElement>();

        /// <summary>
        /// Measured in the constructor while the list is still empty, so it holds only the header
        /// height plus any horizontal scroll bar.
        /// </summary>
        private int mCaptionHeight;
        /// <summary>
        /// Stays zero until AddDataToGrid loads a first row, so before that the height helpers
        /// return only the caption height.
        /// </summary>
        private int mOneRowHeight;
        /// <summary>
        /// When true, the Tx column is hidden and every Tx cell counts as read-only.
        /// </summary>
        private bool mIsDisplayOnly;
        private GUIValidator mGuiValidator;
        
        public ArrayEditorControl()
        {
            InitializeComponent();

            this.mXtraGridService = new XtraGridGeneralService(this.mGridView);
            this.mXtraGridService.InitAppearance();

            this.mKeyboardNavigationService = new XtraGridKeyboardNavigationService(this.mGridView);            
            
            this.mGuiValidator = new GUIValidator();

            // Format errors and local model errors share one provider, while warnings go to the
            // second provider, so the two are shown apart.
            this.mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.FormatError, this.mErrorProviderError);
            this.mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.LocalModelError, this.mErrorProviderError);

            this.mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.LocalModelWarning, this.mErrorProviderWarning);

            // Bound before the caption height is measured, so the measurement uses a bound grid
            // that has no rows.
            mGridControl.DataSource = this.mList;

            this.mCaptionHeight = GetContentHeight();
        }

        public PopupArrayEditValue Array { get; set; }

        public int NumberRows
        {
            get
            {
                return this.mList.Count;
            }
        }

        private void mGridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            this.mKeyboardNavigationService.GridControlEditorKeyDown(e);
        }

        private void mGridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            this.mKeyboardNavigationService.GridControlProcessGridKey(e);
        }

        private void mGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            this.mXtraGridService.FocusedColumnChanged(e);
        }

        private void mGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.mXtraGridService.FocusedRowChanged(e);
        }

        private void mGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only an Rx edit triggers normalization, because the Rx value defines the range that
            // Tx must fit. Validation runs after an edit in any column and rebuilds every error.
            if (e.Column == mGridColumnRxValue)
            {
               this.NormalizeRxValueAndUpdateTx(mList[e.RowHandle]);
            }

            ValidateInput();
        }


        private void mGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // When an editor is open, the key is left unhandled so the grid can still cancel the
            // edit.
            if (e.KeyCode == Keys.Escape && this.mGridView.ActiveEditor == null)
            {
                e.Handled = true; // prevent keyboard event when esc key hit by user at controls platform level focus...
            }
        }

        private void mGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Errors are looked up by data-source row index, because ValidateInput stores its
            // mappings by list position. The service then draws the read-only look from the two
            // predicates.
            this.mGuiValidator.Grid.DisplayError(e.Column, this.mGridView.GetDataSourceRowIndex(e.RowHandle), e);

            this.mXtraGridService.CustomDrawCell<ArrayElement>(e,
                new XtraGridGeneralService.IsReadOnlyAtAll<ArrayElement>(this.IsCellReadOnlyAtAll),
                new XtraGridGeneralService.IsReadOnlyByCellContent<ArrayElement>(this.IsCellReadOnlyByCellContent));
        }

        private void mGridView_ShownEditor(object sender, EventArgs e)
        {
            this.mKeyboardNavigationService.GridViewShownEditor();            
        }

        private void mGridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
           e.Value = e.Value.ToString().Replace(',', '.');
        }

        private void mGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // For a handle that is not a data row the cast yields null. IsRxValueRange treats null
            // as "not a range", so the Tx cell is read-only.
            var arrayElem = this.mGridView.GetRow(this.mGridView.FocusedRowHandle) as ArrayElement;
            this.mXtraGridService.ShowingEditor<ArrayElement>(e, arrayElem, this.mGridView.FocusedColumn,
                new XtraGridGeneralService.IsReadOnlyAtAll<ArrayElement>(this.IsCellReadOnlyAtAll),
                new XtraGridGeneralService.IsReadOnlyByCellContent<ArrayElement>(this.IsCellReadOnlyByCellContent));
        }

        /// <summary>
        /// Validates the input. Writes an error to the validator if something went wrong.
        /// </summary>
        internal bool ValidateInput()
        {
            // Without a validator, the input is reported as invalid.
            if (this.mGuiValidator == null)
            {
                return false;
            }

            bool valid = true;
            // Clears earlier results so the errors reflect only the current list contents.
            this.mGuiValidator.General.Reset(true, true);

            // store mappings for error display
            foreach (ArrayElement element in mList)
            {
                // Links each Rx and Tx cell, by column and row position, to the element property,
                // so errors set on the element below can be painted on the matching cell.
                this.mGuiValidator.Grid.StoreMapping<string>(mGridColumnRxValue, mList.IndexOf(element), element,
                       () => element.RxValue);
                this.mGuiValidator.Grid.StoreMapping<string>(mGridColumnTxValue, mList.IndexOf(element), element,
                       () => element.TxValue);
            }

            // Validate Rx/Tx value
            foreach (var element in mList)
            {
                var isRxValueOk = true;
                var isTxValueOk = true;

                string validatedValue;
                string errmsg;

                //Rx value
                isRxValueOk = element.ValidateArrayElement(element.RxValue, true, out validatedValue, out errmsg);
                if (!isRxValueOk)
                {
                    valid = false;
                    this.mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, element, () => element.RxValue, errmsg);
                }

                // Tx value
                isTxValueOk = element.ValidateArrayElement(element.TxValue, false, out validatedValue, out errmsg);
                if (!isTxValueOk)
                {
                    valid = false;
                    this.mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, element, () => element.TxValue, errmsg);
                }
                else if (isRxValueOk)
                {
                    // get range
                    ValueRange range;
                    // Runs only when both values passed on their own. If the combined text does
                    // not parse, the range check is skipped and no error is added. For example,
                    // with lower bound 0 excluded and upper bound 10 included, Tx 0 fails, Tx 10
                    // passes and Tx 10.5 fails.
                    if (ArrayEditHelper.TryParseRange(element.RxValue + ArrayEditHelper.DelimiterColumn + element.TxValue, out range, false))
                    {
                        // Tx value must lie within the rx range
                        if (range.TxValue < range.LowerBoundRx
                            || (range.TxValue == range.LowerBoundRx && !range.LowerBoundIncluded)
                            || range.TxValue > range.UpperBoundRx
                            || (range.TxValue == range.UpperBoundRx && !range.UpperBoundIncluded))
                        {
                            errmsg = ResourceArrayEdit.Error_TxNotInRxRange;
                            valid = false;
                            this.mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, element, () => element.TxValue, errmsg);
                        }
                    }
                }
            }            

            // Forces a repaint so CustomDrawCell shows the new error state.
            this.mGridView.Invalidate();
            this.mGuiValidator.General.ActivateErrorProvidersForFormatAndModelErrors();

            return valid;
        }

        private int GetContentHeight()
        {
            // Lays the view out at the grid's current width inside a 1000-pixel-tall rectangle and
            // returns the resulting content height.
            var viewInfo = this.mGridView.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
            int height = 0;
            if (viewInfo != null)
            {
                if (viewInfo.HScrollBarPresence == DevExpress.XtraGrid.Views.Grid.ViewInfo.ScrollBarPresence.Visible)
                    height += System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
                height += viewInfo.CalcRealViewHeight(new Rectangle(0, 0, this.mGridView.GridControl.Width, 1000), true);
            }
            viewInfo = null; 
            return height;
        }

        /// <summary>
        /// Checks, whether a given rxValue is a value range
        /// </summary>
        /// <param name="data">The data</param>
        /// <returns>True, if it's a range</returns>
        private bool IsRxValueRange(ArrayElement data)
        {
            var ret = false;

            if (data != null)
            {
                // Only the opening bracket is examined, and RxValue must be non-null here.
                if (data.RxValue.StartsWith("(") ||
                    data.RxValue.StartsWith("["))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Normalizes the RxValue
        /// </summary>
        /// <param name="arrayElement">The array element.</param>
        /// <returns>true, if normalized</returns>
        internal bool NormalizeRxValueAndUpdateTx(ArrayElement arrayElement)
        {
            var newValue = arrayElement.RxValue;

            // Returns true when the text was recognized and replaced, with the normalized form
            // placed in newValue.
            var replaced = ArrayEditHelper.CheckRangeValue(arrayElement.RxValue, ref newValue);

            // Tx is adjusted only after a replacement. If the combined text does not parse, Tx is
            // left as it is.
            if (replaced)
            {
                arrayElement.RxValue = newValue;

                ValueRange range;
                if(ArrayEditHelper.TryParseRange(arrayElement.RxValue + ArrayEditHelper.DelimiterColumn + arrayElement.TxValue, out range, false))
                {
                    if(range.HasRxRange)
                    {
                        if(range.TxValue < range.LowerBoundRx ||
                            (range.TxValue == range.LowerBoundRx && !range.LowerBoundIncluded) ||
                            range.TxValue > range.UpperBoundRx ||
                            (range.TxValue == range.UpperBoundRx && !range.UpperBoundIncluded))
                        {
                            // A Tx outside the range moves to the midpoint. Bounds 1 and 2 give
                            // "1.5", written in invariant culture so the text never contains a
                            // decimal comma.
                            arrayElement.TxValue = ((range.LowerBoundRx + range.UpperBoundRx) / 2.0).ToString(CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // A single Rx value is not a range, so Tx simply copies it.
                        arrayElement.TxValue = range.LowerBoundRx.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }

            // The return value reports whether Rx was replaced, whether or not Tx changed.
            return replaced;
        }

        /// <summary>
        /// Determines whether [is cell read only at all] [the specified arr elem].
        /// </summary>
        /// <param name="arrElem">The arr elem.</param>
        /// <param name="column">The column.</param>
        /// <returns></returns>
        private bool IsCellReadOnlyAtAll(ArrayElement arrElem, GridColumn column)
        {
            // No cell is ever unconditionally read-only, so every read-only decision comes from
            // IsCellReadOnlyByCellContent.
            return false;
        }

        /// <summary>
        /// Determines whether [is cell read only by cell content] [the specified arr elem].
        /// </summary>
        /// <param name="arrElem">The arr elem.</param>
        /// <param name="column">The column.</param>
        /// <returns></returns>
        private bool IsCellReadOnlyByCellContent(ArrayElement arrElem, GridColumn column)
        {
            // A Tx cell can be edited only outside display-only mode and only when its Rx value is
            // a range. Rx cells are never blocked by this check.
            return ((column == mGridColumnTxValue) && (mIsDisplayOnly || !IsRxValueRange(arrElem)));
        }

        /// <summary>
        /// Adds the data to grid
        /// </summary>
        public void AddDataToGrid(bool isDisplayOnly)
        {
            this.mIsDisplayOnly = isDisplayOnly;
            this.mGridColumnTxValue.Visible = !this.mIsDisplayOnly;

            // Suspends grid refreshes while the list is rebuilt.
            mGridView.BeginDataUpdate();

            this.mList.Clear();

            PopupArrayEditValue.EnumArrayType[] arrayType = this.Array.ArrayType;

            // Each row of StringAsArray becomes one element: column 0 is Rx and column 1 is Tx.
            for (int i = 0; i < this.Array.StringAsArray.GetLength(0); i++)
            {
                var newelement = new ArrayElement(arrayType);
                newelement.Index = i.ToString(NumberFormatInfo.InvariantInfo);
                newelement.RxValue = this.Array.StringAsArray[i, 0];
                newelement.TxValue = this.Array.StringAsArray[i, 1];

                this.mList.Add(newelement);

                // After the first row, the update is briefly ended so the grid lays out one row.
                // The height minus the caption height gives the per-row height, which assumes all
                // rows are equally tall.
                if (i == 0)
                {
                    mGridView.EndDataUpdate();
                    mOneRowHeight = GetContentHeight() - mCaptionHeight;
                    mGridView.BeginDataUpdate();
                }
            }

            // Releasing FixedWidth lets BestFit size the index column to its widest number, and
            // setting it again locks that width.
            mGridColumnIndex.OptionsColumn.FixedWidth = false;
            mGridColumnIndex.BestFit();
            mGridColumnIndex.OptionsColumn.FixedWidth = true;

            mGridView.EndDataUpdate();

            // Runs right after loading so that stored values which are already invalid are flagged
            // at once.
            ValidateInput(); 
        }

        public void UpdateModel()
        {
            // Commits the text of an open editor into the list first. Without this, the last edit
            // would be missing from the serialized array.
            mGridView.PostEditor();

            int i = 0;
            string[,] list = new string[this.mList.Count, 2];
            foreach (ArrayElement element in this.mList)
            {
                list[i, 0] =  element.RxValue;
                list[i, 1] =  element.TxValue;
                i++;
            }
            this.Array.ArrayAsString = ArrayEditHelper.ConvertToString(list, false);
        }

        public int GetPreferredHeight ()
        {
            return GetContentHeight();
        }

        public int GetPreferredHeight(int maxRows)
        {
            // Caps the row count. For example, row height 20, caption 25, 8 rows and maxRows 5
            // give 125.
            int rows = Math.Min(this.mList.Count, maxRows);
            return (mOneRowHeight * rows) + mCaptionHeight;
        }

        public int GetPreferredHeightForNumberRows(int rows)
        {
            // Not limited by the list count, so it can reserve height for rows that do not exist
            // yet.
            return (mOneRowHeight * rows) + mCaptionHeight;
        }

        public bool HasErrors()
        {
            // Warnings do not count as errors.
            return (this.mGuiValidator.General.HasErrors(ValidationErrorClass.FormatError)) ||
               (this.mGuiValidator.General.HasErrors(ValidationErrorClass.LocalModelError));
        }

    }
}

namespace JaldaNex.Panels.Common
{
    using System.Globalization;
    using Vector.Common.DevExpress;
    using Vector.CommonUtilities;
    using JaldaNex.Panels.Common.ArrayEdit;
    using System;

    /// <summary>
    /// One grid row. It holds the Index text and the Rx and Tx strings, and validates a value
    /// against the array type of its column.
    /// </summary>
    public class ArrayElement
    {      
        /// <summary>
        /// Replaced by the constructor argument, in which element 0 is the Rx type and element 1 is
        /// the Tx type.
        /// </summary>
        private PopupArrayEditValue.EnumArrayType[] mArrayType = new PopupArrayEditValue.EnumArrayType[2];

        public ArrayElement(PopupArrayEditValue.EnumArrayType[] arrayType)
        {
            mArrayType = arrayType;
            HasTxError = false;
            HasRxError = false;
        }                

        public string Index { get; set; }

        public string RxValue { get; set; }

        public string TxValue { get; set; }

        private bool HasRxError { get; set; }

        private bool HasTxError { get; set; }

        public bool HasError
        {
            get
            {
               return (HasRxError || HasTxError);
            }
        }
         
        /// <summary>
        /// Checks whether a value matches the array type of the rx or tx column
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="checkRxValue">true to check against the rx type, false for the tx type</param>
        /// <param name="validatedValue">The validated value</param>
        /// <param name="errmsg">Error string</param>
        /// <returns> true if valid value... else false</returns>
        internal bool ValidateArrayElement(string value, bool checkRxValue, out string validatedValue, out string errmsg)
        {
            // validatedValue starts as the input and is changed only by the range case. A type not
            // handled by the switch counts as valid with an empty message.
            bool isOk = true;
            errmsg = "";
            validatedValue = value;

            //Get Array Type (Tx or Rx)
            PopupArrayEditValue.EnumArrayType enumArrayType = checkRxValue ? mArrayType[0] : mArrayType[1];

            switch (enumArrayType)
            {
                case PopupArrayEditValue.EnumArrayType.eIntArray:
                    int tmpInt = 0;
                    // Hex parsing into int accepts up to eight digits and wraps: FFFFFFFF gives
                    // -1, while nine significant digits overflow and fail.
                    if (ArrayEditHelper.IsHexadecimalNumber(value))
                    {
                        string hexValue = ArrayEditHelper.GetHexadecimalValueWithoutPrefix(value);

                        // value is ok if either it is parsable as a hex value w/ invariant OR current culture
                        if (!int.TryParse(hexValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out tmpInt) &&
                            !int.TryParse(hexValue, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out tmpInt))
                        {
                            errmsg = string.Format(ResourceArrayEdit.Error_IllegalValue_DataType, "Integer (32 Bit signed)");
                            isOk = false;
                        }
                    }
                    else
                    {
                        // Decimal text is parsed with the default integer style in the current
                        // culture. Surrounding spaces and a sign are accepted, but "1.0" fails and
                        // so does 2147483648, which overflows.
                        if(!int.TryParse(value, out tmpInt))
                        {
                            errmsg = string.Format(ResourceArrayEdit.Error_IllegalValue_DataType, "Integer (32 Bit signed)");
                            isOk = false;
                        }
                    }
                    break;
                case PopupArrayEditValue.EnumArrayType.eDoubleArray:
                    double tmpDouble = 0;
                    // The invariant Float style accepts "1.5" and "1e3" but rejects "1,5". The
                    // grid's ValidatingEditor has already turned commas typed into a cell into
                    // dots.
                    if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out tmpDouble))
                    {
                        errmsg = string.Format(ResourceArrayEdit.Error_IllegalValue_DataType, "Double (64 Bit signed)");
                        isOk = false;
                    }
                    break;
                case PopupArrayEditValue.EnumArrayType.eDoubleRangeOrValueArray:
                    // check value AND range for double
                    if(!ArrayEditHelper.CheckRangeValue(value, ref validatedValue))
                    {
                        errmsg = ResourceArrayEdit.Error_InvalidRange;
                        isOk =  false;
                    }
                    break;
            }

            
            return isOk;
        }
    }
}
