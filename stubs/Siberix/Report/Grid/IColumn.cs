// Stand-in for Siberix.Report.Grid.IColumn (third-party Siberix report library): a column of a grid.
namespace Siberix.Report.Grid
{
    public interface IColumn
    {
        RelativeWidth Width { get; set; }
    }
}
