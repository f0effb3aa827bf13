// Stand-in for Siberix.Report.Grid.IRow (third-party Siberix report library): a row of a grid.
namespace Siberix.Report.Grid
{
    public interface IRow
    {
        RelativeHeight Height { get; set; }
        ICell AddCell();
    }
}
