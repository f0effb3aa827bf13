// Stand-in for DevExpress.XtraTreeList.CreateCustomNodeEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void CreateCustomNodeEventHandler(object sender, CreateCustomNodeEventArgs e);
}
