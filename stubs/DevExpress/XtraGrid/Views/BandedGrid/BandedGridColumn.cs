// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn (third-party DevExpress): a column of a banded view.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : DevExpress.XtraGrid.Columns.GridColumn
    {
        /// <summary>The band that holds the column.</summary>
        public GridBand OwnerBand { get; internal set; }
    }
}
