// Stand-in for Siberix.Report.Background (third-party Siberix report library): the fill of a cell.
namespace Siberix.Report
{
    public class Background
    {
        public Siberix.Graphics.Brush Brush { get; set; }
    }
}
