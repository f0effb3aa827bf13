// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection (third-party DevExpress): the bands of a view.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBandCollection : Collection<GridBand>
    {
        private readonly BandedGridView mView;

        public GridBandCollection(BandedGridView view)
        {
            mView = view;
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands)
            {
                Add(band);
            }
        }
    }
}
