// Stand-in for Siberix.Report.Grid.ICell (third-party Siberix report library): a cell of a grid.
using Siberix.Report.Section;
using Siberix.Report.Text;

namespace Siberix.Report.Grid
{
    public interface ICell
    {
        int ColSpan { get; set; }
        Alignment Alignment { get; }
        Borders Borders { get; set; }
        Spacings Paddings { get; }
        Background Background { get; }
        IText AddText();
        IGrid AddGrid();
        ICanvas AddCanvas();
    }
}
