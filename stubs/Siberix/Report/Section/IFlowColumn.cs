// Stand-in for Siberix.Report.Section.IFlowColumn (third-party Siberix report library): a column of a flow.
namespace Siberix.Report.Section
{
    public interface IFlowColumn
    {
        Alignment Alignment { get; }
    }
}
