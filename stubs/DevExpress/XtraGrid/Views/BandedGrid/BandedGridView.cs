// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridView (third-party DevExpress): a grid view whose columns
// sit under bands (header groups). The stand-in shows the columns as the table view does, with the bands' captions in
// the header row over the first column of each band.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this);
        }

        public GridBandCollection Bands { get; }

        /// <summary>
        /// Once the designer has set the bands up, their captions become the header row.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            if (Bands.Count == 0)
            {
                return;
            }
            foreach (GridBand band in Bands)
            {
                for (int i = 0; i < band.Columns.Count; i++)
                {
                    band.Columns[i].Caption = i == 0 ? band.Caption : "";
                }
            }
            OptionsView.ShowColumnHeaders = true;
            LayoutChanged();
        }
    }
}
