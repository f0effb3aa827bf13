// Stand-in for DevExpress.XtraEditors.SplitGroupPanelCollapsedEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors
{
    public delegate void SplitGroupPanelCollapsedEventHandler(object sender, SplitGroupPanelCollapsedEventArgs e);
}
