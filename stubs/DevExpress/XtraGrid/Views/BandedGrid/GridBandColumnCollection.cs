// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.GridBandColumnCollection (third-party DevExpress): the columns
// under one band.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand mBand;

        public GridBandColumnCollection(GridBand band)
        {
            mBand = band;
        }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            item.OwnerBand = mBand;
            base.InsertItem(index, item);
        }
    }
}
