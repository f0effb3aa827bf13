// Stand-in for Siberix.Report.Borders (third-party Siberix report library): the frame of a grid or cell.
using Siberix.Graphics;

namespace Siberix.Report
{
    public class Borders
    {
        public Borders(Pen pen)
        {
            Pen = pen;
        }

        public Pen Pen { get; }
    }
}
