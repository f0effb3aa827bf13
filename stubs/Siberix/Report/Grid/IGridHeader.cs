// Stand-in for Siberix.Report.Grid.IGridHeader (third-party Siberix report library): the header rows of a grid.
namespace Siberix.Report.Grid
{
    public interface IGridHeader
    {
        bool Repeat { get; set; }
        IRow AddRow();
    }
}
