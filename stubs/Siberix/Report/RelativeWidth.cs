// Stand-in for Siberix.Report.RelativeWidth (third-party Siberix report library): a width in percent.
namespace Siberix.Report
{
    public class RelativeWidth
    {
        public RelativeWidth(float percent)
        {
            Percent = percent;
        }

        public float Percent { get; }
    }
}
