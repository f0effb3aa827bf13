// Stand-in for Siberix.Report.Grid.GridElement (third-party Siberix report library): a table: its rows are written as lines of cell texts.
using System.Collections.Generic;
using System.Linq;
using Siberix.Report.Section;
using Siberix.Report.Text;

namespace Siberix.Report.Grid
{
    public class GridElement : Element, IGrid
    {
        private sealed class Column : IColumn
        {
            public RelativeWidth Width { get; set; }
        }

        public class CellElement : Element, ICell
        {
            public int ColSpan { get; set; } = 1;
            public Alignment Alignment { get; } = new Alignment();
            public Borders Borders { get; set; }
            public Spacings Paddings { get; } = new Spacings();
            public Background Background { get; } = new Background();

            public IText AddText()
            {
                return Add(new TextElement());
            }

            public IGrid AddGrid()
            {
                return Add(new GridElement());
            }

            public ICanvas AddCanvas()
            {
                return Add(new CanvasElement());
            }
        }

        public class RowElement : Element, IRow, IGridHeader
        {
            public RelativeHeight Height { get; set; }
            public bool Repeat { get; set; }

            public ICell AddCell()
            {
                return Add(new CellElement());
            }

            public IRow AddRow()
            {
                return Add(new RowElement());
            }

            /// <summary>A row of single-line cells is one line, its cells separated by " | ".</summary>
            public override IEnumerable<string> Lines()
            {
                List<List<string>> cells = Items.Select(c => c.Lines().ToList()).ToList();
                if (cells.All(c => c.Count <= 1))
                {
                    yield return string.Join(" | ", cells.Select(c => c.FirstOrDefault() ?? string.Empty));
                    yield break;
                }
                foreach (List<string> cell in cells)
                {
                    foreach (string line in cell)
                    {
                        yield return line;
                    }
                }
            }
        }

        public Borders Borders { get; set; }

        /// <summary>
        /// Unlike a Siberix grid, whose columns set the widths that lay out its cells, this stub
        /// keeps no column. A width set on the returned column reaches nothing, and rows print
        /// their cells as text whatever the columns say.
        /// </summary>
        public IColumn AddColumn()
        {
            return new Column();
        }

        public IGridHeader AddHeader()
        {
            return Add(new RowElement());
        }

        public IRow AddRow()
        {
            return Add(new RowElement());
        }
    }
}
