// Stand-in for Siberix.Report.Grid.IGrid (third-party Siberix report library): a table.
namespace Siberix.Report.Grid
{
    public interface IGrid
    {
        Borders Borders { get; set; }
        Spacings Spacings { get; }
        string Id { get; set; }
        IColumn AddColumn();
        IGridHeader AddHeader();
        IRow AddRow();
    }
}
