// Stand-in for Siberix.Report.VerticalAlignment (third-party Siberix report library): the values the callers use.
namespace Siberix.Report
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }
}
