// Stand-in for DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }
}
