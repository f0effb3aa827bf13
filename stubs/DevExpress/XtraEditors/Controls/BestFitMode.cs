// Stand-in for DevExpress.XtraEditors.Controls.BestFitMode (third-party DevExpress): how a look-up list fits its columns.
namespace DevExpress.XtraEditors.Controls
{
    public enum BestFitMode
    {
        None,
        BestFit,
        BestFitResizePopup
    }
}
