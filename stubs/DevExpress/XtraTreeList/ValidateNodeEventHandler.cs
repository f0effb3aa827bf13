// Stand-in for DevExpress.XtraTreeList.ValidateNodeEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);
}
