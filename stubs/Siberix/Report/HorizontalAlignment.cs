// Stand-in for Siberix.Report.HorizontalAlignment (third-party Siberix report library): the values the callers use.
namespace Siberix.Report
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}
