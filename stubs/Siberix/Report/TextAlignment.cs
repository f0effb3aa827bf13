// Stand-in for Siberix.Report.TextAlignment (third-party Siberix report library): the values the callers use.
namespace Siberix.Report
{
    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }
}
