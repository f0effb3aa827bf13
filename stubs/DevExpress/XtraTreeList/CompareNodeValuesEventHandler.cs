// Stand-in for DevExpress.XtraTreeList.CompareNodeValuesEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
}
