// Stand-in for DevExpress.XtraTreeList.CellValueChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
