// Stand-in for DevExpress.Data.CurrencyDataController (third-party DevExpress): the rows of a grid view and the errors
// they report (IDXDataErrorInfo).
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Data
{
    public class CurrencyDataController
    {
        private readonly ColumnView mView;

        public CurrencyDataController(ColumnView view)
        {
            mView = view;
        }

        /// <summary>The error text the row reports for the field, empty when it has none.</summary>
        public string GetErrorText(int rowIndex, string fieldName)
        {
            IDXDataErrorInfo row = mView.GetRow(rowIndex) as IDXDataErrorInfo;
            if (row == null)
            {
                return string.Empty;
            }
            ErrorInfo info = new ErrorInfo();
            row.GetPropertyError(fieldName, info);
            return info.ErrorText ?? string.Empty;
        }
    }
}
