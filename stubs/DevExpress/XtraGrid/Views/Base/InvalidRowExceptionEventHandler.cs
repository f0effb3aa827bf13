// Stand-in for DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
}
