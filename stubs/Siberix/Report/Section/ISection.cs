// Stand-in for Siberix.Report.Section.ISection (third-party Siberix report library): a page (section) of a report.
using Siberix.Report.Grid;

namespace Siberix.Report.Section
{
    public interface ISection
    {
        PageSize Size { get; set; }
        Orientation Orientation { get; set; }
        IHeader AddHeader();
        IGrid AddGrid();
        ICanvas AddCanvas();
    }
}
