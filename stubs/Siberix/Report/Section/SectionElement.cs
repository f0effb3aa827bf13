// Stand-in for Siberix.Report.Section.SectionElement (third-party Siberix report library): a page of a report.
using Siberix.Report.Grid;

namespace Siberix.Report.Section
{
    public class SectionElement : Element, ISection
    {
        public PageSize Size { get; set; } = new PageSize(595, 842);
        public Orientation Orientation { get; set; }

        public IHeader AddHeader()
        {
            return Add(new HeaderElement());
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
}
