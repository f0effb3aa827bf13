// Stand-in for DevExpress.XtraEditors.DXErrorProvider.GetErrorIconEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public delegate void GetErrorIconEventHandler(GetErrorIconEventArgs e);
}
