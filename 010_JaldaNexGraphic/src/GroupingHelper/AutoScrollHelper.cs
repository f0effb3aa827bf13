using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace JaldaNex.Graphic.GroupingHelper
{
   /// <summary>
   /// Scrolls a grid by one row while something is dragged near its top or bottom edge.
   /// </summary>
   internal class AutoScrollHelper
   {
      /// <summary>
      /// Height of the band at each edge that scrolls, in pixels.
      /// </summary>
      private const int cScrollBand = 16;

      private GridView mGridView;

      public AutoScrollHelper(GridView gridView)
      {
         mGridView = gridView;
      }

      /// <summary>
      /// Scrolls one row up or down when the mouse is within the band at the top or bottom edge.
      /// </summary>
      public void ScrollIfNeeded()
      {
         GridControl grid = mGridView.GridControl;
         if (grid == null || grid.RowCount == 0)
         {
            return;
         }

         Point pt = grid.PointToClient(Control.MousePosition);
         int first = grid.FirstDisplayedScrollingRowIndex;
         if (first < 0)
         {
            return;
         }
         if (pt.Y >= 0 && pt.Y < grid.ColumnHeadersHeight + cScrollBand && first > 0)
         {
            grid.FirstDisplayedScrollingRowIndex = first - 1;
         }
         else if (pt.Y > grid.ClientSize.Height - cScrollBand && pt.Y <= grid.ClientSize.Height && first < grid.RowCount - 1)
         {
            grid.FirstDisplayedScrollingRowIndex = first + 1;
         }
      }
   }
}
