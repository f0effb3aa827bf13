// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ErrorInfo (third-party DevExpress): the error text and kind an
// IDXDataErrorInfo row reports.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class ErrorInfo
    {
        public string ErrorText { get; set; } = "";
        public ErrorType ErrorType { get; set; } = ErrorType.None;
    }
}
