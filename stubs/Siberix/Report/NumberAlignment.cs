// Stand-in for Siberix.Report.NumberAlignment (third-party Siberix report library): the values the callers use.
namespace Siberix.Report
{
    public enum NumberAlignment
    {
        Left,
        Center,
        Right
    }
}
