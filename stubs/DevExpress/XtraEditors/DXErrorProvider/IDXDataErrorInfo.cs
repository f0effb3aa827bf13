// Stand-in for DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo (third-party DevExpress): a data row that
// reports errors of its properties, which the grid marks on the cells.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }
}
