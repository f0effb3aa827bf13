// Stand-in for Siberix.Report.Alignment (third-party Siberix report library): the alignment of a cell or column.
namespace Siberix.Report
{
    public class Alignment
    {
        public HorizontalAlignment Horizontal { get; set; }
        public VerticalAlignment Vertical { get; set; }
    }
}
