// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridView (third-party DevExpress): a grid view whose columns
// sit under bands (header groups); the stand-in shows the columns of its bands as the table view does.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this);
        }

        public GridBandCollection Bands { get; }
    }
}
