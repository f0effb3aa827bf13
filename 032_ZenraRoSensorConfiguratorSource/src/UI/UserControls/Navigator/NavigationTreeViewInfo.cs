/*
 * Changes how a DevExpress TreeList lays out and marks its rows. Nodes at levels 0 and 1 have
 * every cell drawn as focused when the node is focused. Rows at any level other than 2 lose their
 * vertical grid lines. Their cells are also merged into the first cell, stretched across the row,
 * while level-2 rows keep the default layout.
 */
using System.Collections;
using System.Drawing;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator
{
    internal class NavigationTreeViewInfo : TreeListViewInfo
    {
        public NavigationTreeViewInfo(TreeList fTreeList) : base(fTreeList)
        {
        }

        protected override TreeNodeCellState CalcRowCellState(CellInfo cell)
        {
            TreeNodeCellState state = base.CalcRowCellState(cell);
            // The flag is added to each cell of the focused node, whatever column has focus, so
            // the whole row looks focused.
            if ((cell.RowInfo.Node.Level < 2) && (cell.RowInfo.Node == TreeList.FocusedNode))
            {
                state = state | TreeNodeCellState.FocusedCell;
            }
            return state;
        }

        protected override void CalcRowCellsInfo(RowInfo ri, ArrayList viewInfoList)
        {
            base.CalcRowCellsInfo(ri, viewInfoList);
            if (ri.Node.Level != 2)
            {
                // Walks backwards so RemoveAt does not shift entries not yet checked.
                for (var i = ri.Lines.Count - 1; i >= 0; i--)
                {
                    if (IsVerticalLine(ri.Lines[i]))
                    {
                        ri.Lines.RemoveAt(i);
                    }
                }
                // With one cell there is nothing to merge.
                if (ri.Cells.Count > 1)
                {
                    var info = (CellInfo) ri.Cells[0];
                    var info2 = (CellInfo) ri.Cells[ri.Cells.Count - 1];

                    // This makes the bounds of the hyperlink covers the first cell and the rest of the row
                    var rect = new Rectangle(info.Bounds.Location, new Size(info2.Bounds.Right - info.Bounds.Left, info.Bounds.Height));
                    // E.g. first cell at left 10 and last cell ending at 310 give a 300-wide rect
                    // starting at the first cell.
                    info.CalcViewInfo(GInfo.Graphics, Point.Empty, rect);
                    // The editor bounds are one pixel inside the merged rect on every side.
                    rect.Inflate(-1, -1);
                    info.EditorViewInfo.Bounds = rect;
                    // Only the widened first cell is kept, so the other cells are not drawn.
                    ri.Cells.Clear();
                    ri.Cells.Add(info);
                }
            }
        }

        private bool IsVerticalLine(object line)
        {
            // Line objects are checked by reflection for a public "Appearance" field; a line type
            // without it is never treated as vertical.
            FieldInfo field = line.GetType().GetField("Appearance", BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
                {
                AppearanceObject appearance = (AppearanceObject) field.GetValue(line);
                // Identity with the paint appearance for vertical lines, not equal contents.
                return ReferenceEquals(appearance, PaintAppearance.VertLine);
                }
            return false;
        }
    }
}
