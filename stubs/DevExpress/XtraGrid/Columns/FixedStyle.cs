// Stand-in for DevExpress.XtraGrid.Columns.FixedStyle (third-party DevExpress).
namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle
    {
        None = 0,
        Left,
        Right
    }
}
