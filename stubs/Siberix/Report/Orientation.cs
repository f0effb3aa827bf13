// Stand-in for Siberix.Report.Orientation (third-party Siberix report library): the values the callers use.
namespace Siberix.Report
{
    public enum Orientation
    {
        Portrait,
        Landscape
    }
}
