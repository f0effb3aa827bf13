// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridView (third-party DevExpress): a grid view whose columns
// sit under bands (header groups). The stand-in shows the columns as the table view does, with the bands' captions in
// the header row over the first column of each band; a cell whose row gives it a check editor shows a check (or radio)
// glyph and the editor's caption, one whose row gives it a radio group (an empty cell) shows nothing.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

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
            private GridControl mPaintedGrid;

        protected override void OnGridControlChanged()
        {
            if (mPaintedGrid != null)
            {
                mPaintedGrid.CellPainting -= OnCellPainting;
            }
            mPaintedGrid = GridControl;
            if (mPaintedGrid != null)
            {
                mPaintedGrid.CellPainting += OnCellPainting;
            }
            base.OnGridControlChanged();
        }

        /// <summary>
        /// Draws the cells whose row picks a check editor or a radio group for them (CustomRowCellEdit).
        /// </summary>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(mPaintedGrid.Columns[e.ColumnIndex].Tag is DevExpress.XtraGrid.Columns.GridColumn column))
            {
                return;
            }
            RepositoryItem item = GetRowCellRepositoryItem(e.RowIndex, column);
            if (item is RepositoryItemCheckEdit check)
            {
                e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                Rectangle glyph = new Rectangle(e.CellBounds.X + 4, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2, 13, 13);
                ButtonState state = true.Equals(e.Value) ? ButtonState.Checked : ButtonState.Normal;
                if (check.CheckStyle == DevExpress.XtraEditors.Controls.CheckStyles.Radio)
                {
                    ControlPaint.DrawRadioButton(e.Graphics, glyph, state);
                }
                else
                {
                    ControlPaint.DrawCheckBox(e.Graphics, glyph, state);
                }
                TextRenderer.DrawText(e.Graphics, check.Caption, e.CellStyle.Font, new Rectangle(glyph.Right + 3, e.CellBounds.Y, e.CellBounds.Right - glyph.Right - 3, e.CellBounds.Height),
                    e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                e.Handled = true;
            }
            else if (item is RepositoryItemRadioGroup)
            {
                e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                e.Handled = true;
            }
        }
    }
}
