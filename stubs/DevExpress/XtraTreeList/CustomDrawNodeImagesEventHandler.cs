// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);
}
